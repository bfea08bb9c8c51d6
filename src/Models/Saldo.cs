/*
 * Holds the balance summary of a contract: totals, charges, dates and classification text from one
 * cursor row. Its numbers and dates are all nullable, so SaldoContext maps NULL to null, and maps
 * NULL text to an empty string.
 */
using System;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models
{
    public class Saldo
    {
        public decimal? CONTRATO_NRO { get; set; }
        public decimal? TOTAL_SALDO { get; set; }
        public decimal? TOTAL_PAGO_CONTRATO { get; set; }
        public decimal? VLR_MULTA { get; set; }
        public decimal? VLR_JUROS { get; set; }
        public DateTime? DT_CONTRATO { get; set; }
        public string TIPO_CONTRATO { get; set; }
        public string STATUS_CONTRATO { get; set; }
        public decimal? VLR_CONTRATO { get; set; }
        public decimal? VLR_CONTRATO_ORIGEM { get; set; }
        public string CLASSIFICACAO_CONTRATO { get; set; }
    }
}
