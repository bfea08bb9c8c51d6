/*
 * Loads the rows of one contract from an Oracle stored procedure and turns each row into a
 * Contrato. The procedure takes the contract number and returns a ref cursor through its second
 * parameter. The cursor's reader is walked row by row. For each public property of Contrato, the
 * column with the same name is read and converted according to the property's type, using the
 * Extensao helpers. The whole list is built before the method returns.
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
    public class ContratoContext
    {
        /// <summary>
        /// Returns Contrato instances typed as object, or an empty list when the cursor has no
        /// rows. Database and conversion errors propagate to the caller.
        /// </summary>
        public List<object> GetContrato(decimal contrato)
        {
            var result = new List<object>();
            // The WsOpf connection string must exist in the configuration. Otherwise the indexer
            // returns null, and reading ConnectionString throws before any query runs.
            using (var conn = new OracleConnection(ConfigurationManager.ConnectionStrings["WsOpf"].ConnectionString))
            {
                try
                {
                    var cmd = new OracleCommand("pck_opf_api.prc_opf_api_contrato", conn)
                    {
                        CommandType = CommandType.StoredProcedure
                    };

                    // Parameters bind by position unless BindByName is set, so this Add order must
                    // match the procedure's arguments: contract number first, output cursor
                    // second.
                    var parameter = cmd.Parameters.Add("contrato", OracleDbType.Decimal, ParameterDirection.Input);
                    var retorno = cmd.Parameters.Add("retorno", OracleDbType.RefCursor, ParameterDirection.Output);
                    parameter.Value = contrato;
                    retorno.Value = null;

                    conn.Open();
                    cmd.ExecuteNonQuery();
                    // Parameters[1] is the cursor added second. The procedure fills it during
                    // ExecuteNonQuery, so the reader can only be taken after that call.
                    var reader = ((OracleRefCursor)cmd.Parameters[1].Value).GetDataReader();

                    object objeto;
                    PropertyInfo property;
                    Type tipo = typeof(Contrato);
                    // Each public property name is looked up as a column of the cursor, and
                    // looking up a name the reader lacks throws.
                    var properties = tipo.GetProperties();

                    while (reader.Read())
                    {
                        objeto = Activator.CreateInstance(tipo);
                        foreach (var propriedade in properties)
                        {
                            property = null;
                            // The reader returns DBNull.Value, not null, for a NULL column, so
                            // NULL values pass this test and reach the type branches below.
                            if (reader[propriedade.Name] != null)
                            {
                                property = tipo.GetProperty(propriedade.Name);
                                // Branches match the exact type name, so char and char?, int and
                                // int?, and similar pairs take separate paths. A property of any
                                // other type stays at its default value.
                                if (propriedade.PropertyType.FullName.Equals(typeof(bool).FullName))
                                {
                                    // A bool becomes true only for the exact text "S". Anything
                                    // else, NULL included, gives false.
                                    var data = reader[propriedade.Name] != null && reader[propriedade.Name].ToString().Equals("S");
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(char).FullName))
                                {
                                    // A NULL column maps to '\0'. Convert.ToChar takes a
                                    // one-character string but throws on a longer string.
                                    var data = reader[propriedade.Name] == null || reader[propriedade.Name] is DBNull ? '\0' : reader[propriedade.Name].ToChar();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(char?).FullName))
                                {
                                    var data = reader[propriedade.Name] is DBNull ? (char?)null : reader[propriedade.Name].ToChar();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(int?).FullName))
                                {
                                    // ToIntNullable turns NULL, and any text that is not a whole
                                    // number, into null; for example, 7 gives 7 and 7.5 gives
                                    // null.
                                    var data = reader[propriedade.Name] == null ? 0 : reader[propriedade.Name].ToIntNullable();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(int).FullName))
                                {
                                    // Convert.ToInt32 throws on DBNull. It rounds a fractional
                                    // decimal to the nearest even integer, so 2.5 becomes 2.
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
                                    // NULL gives null, because DBNull's empty text fails
                                    // DateTime.TryParse. A real date is checked through its
                                    // current-culture text and then converted directly.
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
                                    // NULL becomes null through the failed parse of an empty
                                    // string, so a NULL VLR_FGTS gives VLR_FGTS = null, not 0.
                                    var data = reader[propriedade.Name] != null ? reader[propriedade.Name].ToDecimalNullable() : new decimal?(0);
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(string).FullName))
                                {
                                    // DBNull.ToString() returns an empty string, so a NULL text
                                    // column becomes "" rather than null.
                                    var data = reader[propriedade.Name] == null ? string.Empty : reader[propriedade.Name].ToString();
                                    property.SetValue(objeto, data, null);
                                }
                                else if (propriedade.PropertyType.FullName.Equals(typeof(object).FullName))
                                {
                                    // Properties of type object receive the raw reader value, so
                                    // NULL arrives as DBNull.Value.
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
                    // Runs whether the read succeeds or throws.
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
    }
}
