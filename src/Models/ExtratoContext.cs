/*
 * Loads the statement installments of one contract from an Oracle stored procedure into Extrato
 * objects. The contract number goes in as the first parameter, and the rows come back through a
 * ref cursor in the second. Each row is mapped by reflection: for each public Extrato property,
 * the column with the same name is read and converted according to the property's type. Most
 * Extrato fields are non-nullable decimals, so a NULL in any of those columns fails the whole
 * call, not just one row.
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
    public class ExtratoContext
    {
        /// <summary>
        /// Returns Extrato instances typed as object, in the order the cursor yields them, or an
        /// empty list when the contract has no rows.
        /// </summary>
        public List<object> GetExtratoContrato(decimal contrato)
        {
            var result = new List<object>();
            using (var conn = new OracleConnection(ConfigurationManager.ConnectionStrings["WsOpf"].ConnectionString))
            {
                try
                {
                    // This procedure names its cursor parameter extrato. Binding is positional
                    // unless BindByName is set, so the Add order must still follow the procedure's
                    // arguments.
                    var cmd = new OracleCommand("pck_opf_api.prc_opf_api_extrato", conn)
                    {
                        CommandType = CommandType.StoredProcedure
                    };

                    var parameter = cmd.Parameters.Add("contrato", OracleDbType.Decimal, ParameterDirection.Input);
                    var retorno = cmd.Parameters.Add("extrato", OracleDbType.RefCursor, ParameterDirection.Output);
                    parameter.Value = contrato;
                    retorno.Value = null;

                    conn.Open();
                    cmd.ExecuteNonQuery();
                    // Index 1 is the output cursor, which is available only after ExecuteNonQuery
                    // has run the procedure.
                    var reader = ((OracleRefCursor)cmd.Parameters[1].Value).GetDataReader();

                    object objeto;
                    PropertyInfo property;
                    Type tipo = typeof(Extrato);
                    // Each name returned here is looked up as a column, so a property with no
                    // matching column makes the reader throw.
                    var properties = tipo.GetProperties();

                    while (reader.Read())
                    {
                        objeto = Activator.CreateInstance(tipo);
                        foreach (var propriedade in properties)
                        {
                            property = null;
                            // A NULL column comes back as DBNull.Value, so it passes this test and
                            // is handled by the matching type branch.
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
                                    // dt_venc is handled here. Convert.ToDateTime throws on
                                    // DBNull, so a NULL due date aborts the whole load.
                                    var data = reader[propriedade.Name] != null ? reader[propriedade.Name].ToDateTime() : new DateTime();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(DateTime?).FullName))
                                {
                                    // dt_pgto and dt_vigenciacorrecao are handled here. NULL
                                    // becomes null, because DBNull's empty text fails
                                    // DateTime.TryParse.
                                    var data = reader[propriedade.Name] == null ? new DateTime?(new DateTime()) : reader[propriedade.Name].ToDateTimeNullable();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(decimal).FullName))
                                {
                                    // Most Extrato fields are handled here. A vlr_pago of 150.25
                                    // is stored as 150.25, while NULL makes Convert.ToDecimal
                                    // throw InvalidCastException.
                                    var data = reader[propriedade.Name] == null ? 0 : reader[propriedade.Name].ToDecimal();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(decimal?).FullName))
                                {
                                    var data = reader[propriedade.Name] != null ? reader[propriedade.Name].ToDecimalNullable() : new decimal?(0);
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(string).FullName))
                                {
                                    // parcela_tipo, situacao and the other text fields are handled
                                    // here; NULL becomes an empty string.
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
                        // Each row is appended as it is read, so the list keeps the cursor's
                        // order.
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
