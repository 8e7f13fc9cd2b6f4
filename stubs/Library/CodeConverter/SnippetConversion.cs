// Stand-in for the outside C#-to-VB.NET snippet converter (CodeConverter.SnippetConversion).
// No served package converts C# to VB and a converter would outgrow its callers, so this hands
// the C# text back unchanged; SaveFile.SaveFileAsVB writes it to the .vb file as it is.
namespace CodeConverter
{
    public static class SnippetConversion
    {
        public static string CS2VB(string csCode, string vbCode)
        {
            return csCode;
        }
    }
}
