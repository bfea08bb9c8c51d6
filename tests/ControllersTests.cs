/*
 * Checks each GET endpoint end to end. A test writes one contract's rows with Api.Gravar, which
 * first deletes that contract's earlier rows from both tables. It then sends a GET through the
 * service's route configuration and compares the returned fields with the values written. Each
 * test uses its own contract number, so no test reads another's rows.
 */
using Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models;
using System;
using System.Net;
using Xunit;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Tests
{
    public class ControllersTests
    {
        [Fact]
        public void ContratoReturnsTheContractsRow()
        {
            // The anonymous object's property names become the contrato columns, so a misspelled
            // name makes the INSERT fail rather than an assertion.
            Api.Gravar(9001, "contrato", new { CONTRATO_NRO = 9001, CLIENTE = 77, DT_CONTRATO = new DateTime(2024, 3, 15), VLR_CONTRATO = 150000.50m, TIPO_CONTRATO = "FINANCIADO", FLAG_CESSAO = "N", BANCO_FINANCIAMENTO = 104, FLX_BO_SFH = "S", CTO_CH_STATUS = "A" });

            var contrato = Assert.Single(Api.Get<Contrato>("api/contrato/9001"));
            Assert.Equal(9001m, contrato.CONTRATO_NRO);
            Assert.Equal(77m, contrato.CLIENTE);
            Assert.Equal(new DateTime(2024, 3, 15), contrato.DT_CONTRATO);
            Assert.Equal(150000.50m, contrato.VLR_CONTRATO);
            Assert.Equal("FINANCIADO", contrato.TIPO_CONTRATO);
            // FLAG_CESSAO was written as the text N and is compared with the char 'N', so the
            // mapping keeps the column's single letter.
            Assert.Equal('N', contrato.FLAG_CESSAO);
            Assert.Equal(104, contrato.BANCO_FINANCIAMENTO);
            Assert.Equal('S', contrato.FLX_BO_SFH);
            Assert.Equal('A', contrato.CTO_CH_STATUS);
        }

        [Fact]
        public void ExtratoReturnsTheContractsInstalment()
        {
            Api.Gravar(9002, "extrato", new { contrato_nro = 9002, parcela_nro = 1, parcela_tipo = "MENSAL", dt_venc = new DateTime(2024, 4, 10), vlr_original = 1200m, vlr_corrigido = 1250.75m, vlr_multa = 0m, vlr_atraso = 0m, vlr_juros = 0m, vlr_desconto = 0m, vlr_taxas = 0m, vlr_pago = 1250.75m, dt_pgto = new DateTime(2024, 4, 9), situacao = "PAGA", vlr_presente = 0m, vlr_residuoagerar = 0m, vlr_renegociacao = 0m, vlr_correcaomonetaria = 50.75m });

            var parcela = Assert.Single(Api.Get<Extrato>("api/extrato/9002"));
            Assert.Equal(9002m, parcela.contrato_nro);
            Assert.Equal("MENSAL", parcela.parcela_tipo);
            Assert.Equal(new DateTime(2024, 4, 10), parcela.dt_venc);
            Assert.Equal(1250.75m, parcela.vlr_corrigido);
            Assert.Equal(new DateTime(2024, 4, 9), parcela.dt_pgto);
            Assert.Equal("PAGA", parcela.situacao);
            Assert.Equal(50.75m, parcela.vlr_correcaomonetaria);
        }

        [Fact]
        public void SaldoReturnsTheContractsBalance()
        {
            // Saldo reads its fields from the contrato table, so this row carries only the balance
            // columns, with no client or contract date.
            Api.Gravar(9003, "contrato", new { CONTRATO_NRO = 9003, TOTAL_SALDO = 80000.25m, VLR_MULTA = 12.5m, TIPO_CONTRATO = "DIRETO", STATUS_CONTRATO = "ATIVO", VLR_CONTRATO_ORIGEM = 90000m, CLASSIFICACAO_CONTRATO = "RESIDENCIAL" });

            var saldo = Assert.Single(Api.Get<Saldo>("api/saldo/9003"));
            Assert.Equal(9003m, saldo.CONTRATO_NRO);
            Assert.Equal(80000.25m, saldo.TOTAL_SALDO);
            Assert.Equal(12.5m, saldo.VLR_MULTA);
            Assert.Equal("DIRETO", saldo.TIPO_CONTRATO);
            Assert.Equal("ATIVO", saldo.STATUS_CONTRATO);
            Assert.Equal(90000m, saldo.VLR_CONTRATO_ORIGEM);
            Assert.Equal("RESIDENCIAL", saldo.CLASSIFICACAO_CONTRATO);
        }

        [Fact]
        public void UnknownContractIsNotFound()
        {
            // With no rows given, Gravar only deletes, which leaves contract 9004 without a row,
            // so the controller must answer 404.
            Api.Gravar(9004, "contrato");

            Assert.Equal(HttpStatusCode.NotFound, Api.Get("api/contrato/9004").StatusCode);
        }
    }
}
