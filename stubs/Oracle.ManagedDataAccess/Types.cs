// Stand-in for Oracle's ODP.NET types (the .NET Framework package is not served): the cursor holds
// the MariaDB result set that OracleCommand.ExecuteNonQuery read.
using System;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Types
{
    public class OracleRefCursor
    {
        private readonly DbDataReader reader;

        internal OracleRefCursor(DbDataReader reader)
        {
            this.reader = reader;
        }

        public DbDataReader GetDataReader() => reader;
    }

    public class OracleTypeException : Exception
    {
        public int Number { get; }
    }
}
