/*
 * Holds one installment row of a contract statement, filled by ExtratoContext, which matches each
 * property name to a cursor column. The non-nullable decimal and DateTime properties need non-NULL
 * columns, because Convert throws on DBNull. dt_pgto and dt_vigenciacorrecao take NULL as null,
 * and the string properties take it as an empty string.
 */
using System;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models
{
    public class Extrato
    {
        public decimal contrato_nro { get; set; }
        public decimal parcela_nro { get; set; }
        public string parcela_tipo { get; set; }
        public string sequencia { get; set; }
        public DateTime dt_venc { get; set; }
        public decimal vlr_original { get; set; }
        public decimal vlr_corrigido { get; set; }
        public decimal vlr_multa { get; set; }
        public decimal vlr_atraso { get; set; }
        public decimal vlr_juros { get; set; }
        public decimal vlr_desconto { get; set; }
        public decimal vlr_taxas { get; set; }
        public decimal vlr_pago { get; set; }
        public DateTime? dt_pgto { get; set; }
        public string receita_pgto { get; set; }
        public string situacao { get; set; }
        public decimal vlr_presente { get; set; }
        public decimal vlr_residuoagerar { get; set; }
        public string receita_parcela { get; set; }
        public string parcela_contratual { get; set; }
        public string parcela_termo { get; set; }
        public string parcela_processo { get; set; }
        public decimal vlr_renegociacao { get; set; }
        public decimal vlr_correcaomonetaria { get; set; }
        public DateTime? dt_vigenciacorrecao { get; set; }
    }
}
