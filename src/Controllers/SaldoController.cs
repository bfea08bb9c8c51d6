using Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Controllers
{
    /// <summary>
    /// Returns a contract's balance; an empty result is reported as 404, never as an empty 200
    /// body.
    /// </summary>
    public class SaldoController : ApiController
    {
        [HttpGet]
        public IHttpActionResult SaldoContrato(int id)
        {
            var dataContext = new SaldoContext();
            var people = new List<Saldo>();
            try
            {
                people.AddRange(dataContext.GetSaldoContrato(id).Select(foo => (Saldo)foo).ToList());
                return people.Count() == 0 ? (IHttpActionResult)this.NotFound() : Ok(people);
            }
            catch (Exception ex)
            {
                var typeException = ex as Oracle.ManagedDataAccess.Types.OracleTypeException;
                // Only an OracleTypeException whose Number is -2502 maps to 404; all other
                // failures are rethrown.
                if (typeException != null && typeException.Number == -2502)
                    return NotFound();
                throw ex;
            }
        }
    }
}
