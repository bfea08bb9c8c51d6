/*
 * Answers a GET by integer id with the Contrato items read through a new ContratoContext. It
 * returns 200 with the list, or 404 when the list is empty or the read throws OracleTypeException
 * number -2502.
 */
using Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Controllers
{
    public class ContratoController : ApiController
    {
    [HttpGet]
        public IHttpActionResult Contrato(int id)
        {
            var dataContext = new ContratoContext();
            var contratos = new List<Contrato>();
            try
            {
                contratos.AddRange(dataContext.GetContrato(id).Select(objeto => (Contrato)objeto).ToList());
                // An empty result gives 404 rather than an empty 200 list, and the cast lets both
                // branches of the conditional share one type.
                return contratos.Count() == 0 ? (IHttpActionResult)this.NotFound() : Ok(contratos);
            }
            catch (Exception ex)
            {
                var typeException = ex as Oracle.ManagedDataAccess.Types.OracleTypeException;
                if (typeException != null && typeException.Number == -2502)
                    return NotFound();
                throw ex;
            }
        }
    }
}
