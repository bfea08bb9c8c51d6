/*
 * Checks how NULL columns and several rows map onto the models: a contract that holds only its
 * number, and two instalments of one contract, one of them unpaid.
 */
using Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models;
using System;
using System.Linq;
using Xunit;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Tests
{
    /// <summary>
    /// The rules by which the contexts map NULL columns and several rows onto the models.
    /// </summary>
    public class MapeamentoTests
    {
        [Fact]
        public void NullColumnsMapToNullEmptyTextOrNullChar()
        {
            Api.Gravar(9011, "contrato", new { CONTRATO_NRO = 9011 });

            var contrato = Assert.Single(Api.Get<Contrato>("api/contrato/9011"));
            Assert.Null(contrato.VLR_CONTRATO);
            Assert.Null(contrato.DT_CONTRATO);
            Assert.Null(contrato.BANCO_FINANCIAMENTO);
            Assert.Equal("", contrato.TIPO_CONTRATO);
            // FLX_BO_SFH comes back null but FLAG_CESSAO and CTO_CH_STATUS come back as '\0', so
            // the one-letter fields do not share one NULL rule.
            Assert.Null(contrato.FLX_BO_SFH);
            Assert.Equal('\0', contrato.FLAG_CESSAO);
            Assert.Equal('\0', contrato.CTO_CH_STATUS);
        }

        [Fact]
        public void ExtratoReturnsEveryInstalmentInTheProceduresOrder()
        {
            // Instalment 2 is inserted before instalment 1, yet the response lists 1 first, so the
            // order comes from the procedure, not from insertion.
            Api.Gravar(9013, "extrato", Parcela(9013, 2, null), Parcela(9013, 1, new DateTime(2024, 5, 9)));

            var parcelas = Api.Get<Extrato>("api/extrato/9013");
            Assert.Equal(new[] { 1m, 2m }, parcelas.Select(p => p.parcela_nro));
            Assert.Equal(new DateTime(2024, 5, 9), parcelas[0].dt_pgto);
            Assert.Null(parcelas[1].dt_pgto);
        }

        /// <summary>
        /// Builds an extrato row whose property names are the columns; a null pagamento writes a
        /// NULL dt_pgto.
        /// </summary>
        private static object Parcela(decimal contrato, decimal parcela, DateTime? pagamento)
        {
            return new { contrato_nro = contrato, parcela_nro = parcela, dt_venc = new DateTime(2024, 5, 10), vlr_original = 100m, vlr_corrigido = 100m, vlr_multa = 0m, vlr_atraso = 0m, vlr_juros = 0m, vlr_desconto = 0m, vlr_taxas = 0m, vlr_pago = 0m, dt_pgto = pagamento, vlr_presente = 0m, vlr_residuoagerar = 0m, vlr_renegociacao = 0m, vlr_correcaomonetaria = 0m };
        }
    }
}
