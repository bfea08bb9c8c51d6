/*
 * Answers a GET by contract id with Extrato items from a new ExtratoContext, using the same
 * 200-or-404 rules as the other controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Controllers
{
    public class ExtratoController : ApiController
    {
        [HttpGet]
        public IHttpActionResult ExtratoContrato(int id)
        {
            var dataContext = new ExtratoContext();
            var extratos = new List<Extrato>();
            try
            {
                // Each returned object is cast to Extrato, so an element of another type throws
                // InvalidCastException and reaches the catch.
                extratos.AddRange(dataContext.GetExtratoContrato(id).Select(objeto => (Extrato)objeto).ToList());
                return extratos.Count() == 0 ? (IHttpActionResult)this.NotFound() : Ok(extratos);
            }
            catch (Exception ex)
            {
                // Only an OracleTypeException numbered -2502 becomes 404, and every other
                // exception is rethrown to Web API.
                var typeException = ex as Oracle.ManagedDataAccess.Types.OracleTypeException;
                if (typeException != null && typeException.Number == -2502)
                    return NotFound();
                throw ex;
            }

        }
    }
}
