/*
 * Selects the provider: SQL Server uses SqlClient, the others use OleDb.
 */
namespace BelleTix
{
    public enum DataBaseType
    {
        SQLServer = 0,
        Oracle = 1,
        Other = 2
    }
}
