/*
 * Hides a database provider behind the ADO.NET base types, building connection strings, creating
 * connections, commands, adapters and parameters, and reading the last inserted row ID.
 */
using System.Data.Common;

namespace Gardetec.Help
{
    public interface IDbFactory
    {
        string ConnectionString(string DataSource = null, string DBName = null, string user = null, string password = null, bool read_only = false);
        DbCommand CreateCommand();
        DbConnection CreateConnection();
        DbDataAdapter CreateDataAdaptor();
        DbParameter CreateParameter();
        string GetValidTableQuery(string tablename);
        long GetLastInsertRowID(DbConnection conn);
    }
}
