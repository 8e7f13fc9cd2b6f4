/*
 * Environment provider stub whose HasField reports no field for any type.
 */
namespace ICSharpCode.NRefactory
{
	class DummyEnvironmentInformationProvider : IEnvironmentInformationProvider
	{
		public bool HasField(string fullTypeName, string fieldName)
		{
			return false;
		}
	}
}
