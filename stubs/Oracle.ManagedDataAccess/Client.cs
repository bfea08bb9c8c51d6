// Stand-in for Oracle's ODP.NET client (the .NET Framework package is not served). It keeps only the
// members the service calls and hands them on to MySqlConnector, against the MariaDB stand-in of
// package pck_opf_api in stubs/pck_opf_api.sql.
using MySqlConnector;
using Oracle.ManagedDataAccess.Types;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType { Decimal, RefCursor }

    public class OracleConnection : IDisposable
    {
        internal readonly MySqlConnection conexao;

        public OracleConnection(string connectionString)
        {
            conexao = new MySqlConnection(connectionString);
        }

        public void Open() => conexao.Open();

        public void Close() => conexao.Close();

        public void Dispose() => conexao.Dispose();
    }

    public class OracleParameter
    {
        internal OracleDbType tipo;
        internal ParameterDirection direcao;

        public object Value { get; set; }
    }

    public class OracleParameterCollection : List<OracleParameter>
    {
        public OracleParameter Add(string name, OracleDbType dbType, ParameterDirection direction)
        {
            var parametro = new OracleParameter { tipo = dbType, direcao = direction };
            Add(parametro);
            return parametro;
        }
    }

    public class OracleCommand
    {
        private readonly string procedimento;
        private readonly OracleConnection conexao;

        public OracleCommand(string commandText, OracleConnection connection)
        {
            procedimento = commandText;
            conexao = connection;
        }

        public CommandType CommandType { get; set; }

        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        /// <summary>
        /// Runs CALL package.procedure(...) with the input parameters bound by position, as ODP.NET
        /// binds them, and hands the procedure's result set on as the RefCursor output's value.
        /// </summary>
        public int ExecuteNonQuery()
        {
            var entradas = Parameters.Where(p => p.direcao == ParameterDirection.Input).ToList();
            var cmd = new MySqlCommand($"CALL {procedimento}({string.Join(", ", entradas.Select((p, i) => "@p" + i))})", conexao.conexao);
            for (var i = 0; i < entradas.Count; i++)
                cmd.Parameters.AddWithValue("@p" + i, entradas[i].Value);
            Parameters.First(p => p.tipo == OracleDbType.RefCursor).Value = new OracleRefCursor(cmd.ExecuteReader());
            return -1;
        }
    }
}
