/*
 * Loads the balance summary of one contract into Saldo objects. It calls the same stored procedure
 * with the same parameters as ContratoContext, but maps each row onto Saldo's smaller set of
 * properties. For each public Saldo property, it reads the cursor column with the same name. Saldo
 * holds only nullable numbers, nullable dates and strings, so NULL columns do not abort the load
 * here; they become null or empty strings.
 */
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models
{
    public class SaldoContext
    {
        /// <summary>
        /// Returns Saldo instances typed as object, one per cursor row, or an empty list.
        /// </summary>
        public List<object> GetSaldoContrato(decimal contrato)
        {
            var result = new List<object>();
            using (var conn = new OracleConnection(ConfigurationManager.ConnectionStrings["WsOpf"].ConnectionString))
            {
                try
                {
                    // The cursor comes from the contract procedure. Each Saldo property name,
                    // including STATUS_CONTRATO, VLR_CONTRATO_ORIGEM and CLASSIFICACAO_CONTRATO,
                    // must be a column it returns, or the name lookup throws.
                    var cmd = new OracleCommand("pck_opf_api.prc_opf_api_contrato", conn)
                    {
                        CommandType = CommandType.StoredProcedure
                    };

                    // Binding is positional: the contract number must be the first argument and
                    // the cursor the second, matching Parameters[1] below.
                    var parameter = cmd.Parameters.Add("contrato", OracleDbType.Decimal, ParameterDirection.Input);
                    var retorno = cmd.Parameters.Add("retorno", OracleDbType.RefCursor, ParameterDirection.Output);
                    parameter.Value = contrato;
                    retorno.Value = null;

                    conn.Open();
                    cmd.ExecuteNonQuery();
                    // The cursor value exists only after ExecuteNonQuery has run the procedure.
                    var reader = ((OracleRefCursor)cmd.Parameters[1].Value).GetDataReader();

                    object objeto;
                    PropertyInfo property;
                    Type tipo = typeof(Saldo);
                    var properties = tipo.GetProperties();

                    while (reader.Read())
                    {
                        objeto = Activator.CreateInstance(tipo);
                        foreach (var propriedade in properties)
                        {
                            property = null;
                            // NULL arrives as DBNull.Value, so it reaches the type branches
                            // instead of being skipped.
                            if (reader[propriedade.Name] != null)
                            {
                                property = tipo.GetProperty(propriedade.Name);
                                if (propriedade.PropertyType.FullName.Equals(typeof(bool).FullName))
                                {
                                    var data = reader[propriedade.Name] != null && reader[propriedade.Name].ToString().Equals("S");
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(char).FullName))
                                {
                                    var data = reader[propriedade.Name] == null ? '\0' : reader[propriedade.Name].ToChar();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(int?).FullName))
                                {
                                    var data = reader[propriedade.Name] == null ? 0 : reader[propriedade.Name].ToIntNullable();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(int).FullName))
                                {
                                    var data = reader[propriedade.Name] == null ? 0 : reader[propriedade.Name].ToInt();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(DateTime).FullName))
                                {
                                    var data = reader[propriedade.Name] != null ? reader[propriedade.Name].ToDateTime() : new DateTime();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(DateTime?).FullName))
                                {
                                    // DT_CONTRATO is handled here. NULL yields null, because
                                    // DBNull's empty text fails DateTime.TryParse.
                                    var data = reader[propriedade.Name] == null ? new DateTime?(new DateTime()) : reader[propriedade.Name].ToDateTimeNullable();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(decimal).FullName))
                                {
                                    var data = reader[propriedade.Name] == null ? 0 : reader[propriedade.Name].ToDecimal();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(decimal?).FullName))
                                {
                                    // The totals, charges and contract values are handled here. A
                                    // TOTAL_SALDO of 1200.50 stays 1200.50, and NULL becomes null
                                    // rather than 0, since ToDecimalNullable rejects the empty
                                    // text.
                                    var data = reader[propriedade.Name] != null ? reader[propriedade.Name].ToDecimalNullable() : new decimal?(0);
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(string).FullName))
                                {
                                    // TIPO_CONTRATO, STATUS_CONTRATO and CLASSIFICACAO_CONTRATO
                                    // are handled here; NULL becomes an empty string.
                                    var data = reader[propriedade.Name] == null ? string.Empty : reader[propriedade.Name].ToString();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(object).FullName))
                                {
                                    property.SetValue(objeto, reader[propriedade.Name], null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(double).FullName))
                                {
                                    var data = reader[propriedade.Name] == null ? 0 : reader[propriedade.Name].ToDouble();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(double?).FullName))
                                {
                                    var data = reader[propriedade.Name] == null ? new double?(0) : reader[propriedade.Name].ToDoubleNullable();
                                    property.SetValue(objeto, data, null);
                                }
                            }
                        }
                        result.Add(objeto);
                    }
                    return result;
                }
                catch (Exception err)
                {
                    throw err;
                }
                finally
                {
                    // Runs whether the procedure call and the mapping succeed or throw.
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
    }
}
