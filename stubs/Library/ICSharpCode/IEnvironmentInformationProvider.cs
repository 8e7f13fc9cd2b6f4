// Stand-in for ICSharpCode.NRefactory's IEnvironmentInformationProvider: only the member that
// DummyEnvironmentInformationProvider implements.
namespace ICSharpCode.NRefactory
{
    public interface IEnvironmentInformationProvider
    {
        bool HasField(string fullTypeName, string fieldName);
    }
}
