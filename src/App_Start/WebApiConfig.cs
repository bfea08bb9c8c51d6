using System.Web.Http;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api
{
    public static class WebApiConfig
    {
        /// <summary>
        /// Maps api/{controller}/{id}; each controller's [HttpGet] action is chosen by the verb.
        /// </summary>
        public static void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}");
        }
    }
}
