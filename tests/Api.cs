using MySqlConnector;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Tests
{
    /// <summary>
    /// Sends GETs through the service's own route configuration and puts rows into the stand-in
    /// database with parameterised SQL.
    /// </summary>
    internal static class Api
    {
        public static HttpResponseMessage Get(string url)
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            using (var client = new HttpClient(new HttpServer(config)))
                return client.GetAsync("http://localhost/" + url).Result;
        }

        public static List<T> Get<T>(string url)
        {
            return Get(url).Content.ReadAsAsync<List<T>>().Result;
        }

        /// <summary>
        /// Deletes the contract's earlier rows from both tables, then inserts each row, whose
        /// property names are the columns.
        /// </summary>
        public static void Gravar(decimal contrato, string tabela, params object[] linhas)
        {
            using (var conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["WsOpf"].ConnectionString))
            {
                conn.Open();
                var cmd = new MySqlCommand("DELETE FROM pck_opf_api.contrato WHERE CONTRATO_NRO = @contrato; DELETE FROM pck_opf_api.extrato WHERE contrato_nro = @contrato", conn);
                cmd.Parameters.AddWithValue("@contrato", contrato);
                cmd.ExecuteNonQuery();
                foreach (var linha in linhas)
                {
                    var colunas = linha.GetType().GetProperties();
                    cmd = new MySqlCommand($"INSERT INTO pck_opf_api.{tabela} ({string.Join(", ", colunas.Select(c => c.Name))}) VALUES ({string.Join(", ", colunas.Select(c => "@" + c.Name))})", conn);
                    foreach (var coluna in colunas)
                        cmd.Parameters.AddWithValue("@" + coluna.Name, coluna.GetValue(linha));
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
