/*
 * Passes the global Web API configuration to WebApiConfig.Register once, when the application
 * starts.
 */
using System.Web.Http;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
