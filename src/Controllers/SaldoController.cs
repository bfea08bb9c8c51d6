/*
 * Answers a GET by contract id with the Saldo items read through a new SaldoContext, returning
 * them with 200.
 */
using Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Controllers
{
    public class SaldoController : ApiController
    {
        [HttpGet]
        public IHttpActionResult SaldoContrato(int id)
        {
            var dataContext = new SaldoContext();
            var saldos = new List<Saldo>();
            try
            {
                saldos.AddRange(dataContext.GetSaldoContrato(id).Select(objeto => (Saldo)objeto).ToList());
                // Zero items gives 404, so callers cannot tell an id with no balances from the
                // Oracle -2502 case below.
                return saldos.Count() == 0 ? (IHttpActionResult)this.NotFound() : Ok(saldos);
            }
            catch (Exception ex)
            {
                var typeException = ex as Oracle.ManagedDataAccess.Types.OracleTypeException;
                if (typeException != null && typeException.Number == -2502)
                    return NotFound();
                // Any exception other than that Oracle code propagates unchanged in type.
                throw ex;
            }
        }
    }
}
