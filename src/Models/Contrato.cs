/*
 * Holds one row of the cursor returned by the contract procedure, with one property per column.
 * ContratoContext fills it by reflection, looking up each property name as a column name. Renaming
 * or adding a property therefore changes which column is read, and the cursor needs a matching
 * column. The property's type picks the conversion: NULL in a decimal? or DateTime? column becomes
 * null, and NULL in a string column becomes an empty string.
 */
using System;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Models
{
    public class Contrato
    {
        public decimal? CONTRATO_NRO { get; set; }
        public decimal? CLIENTE { get; set; }
        public decimal? ASS_IN_CODIGO { get; set; }
        public decimal? COD_BLOCO { get; set; }
        public decimal? UNIDADE { get; set; }
        /// <summary>
        /// A NULL date becomes null, because DBNull prints as an empty string, which
        /// DateTime.TryParse rejects.
        /// </summary>
        public DateTime? DT_CONTRATO { get; set; }
        public decimal? VLR_CONTRATO { get; set; }
        public decimal? VLR_FGTS { get; set; }
        public decimal? VLR_SUBSIDIO { get; set; }
        public decimal? VLR_FINANC { get; set; }
        public decimal? FLX_RE_VALORCRI { get; set; }
        public decimal? FLX_RE_VALORITBI { get; set; }
        public decimal? FLX_RE_VALOROUTRASTX { get; set; }
        public decimal? VLR_TERRENO { get; set; }
        public decimal? TOTAL_SALDO { get; set; }
        public decimal? PERCENTUAL_PRO_SOLUTO { get; set; }
        public decimal? TOTAL_PAGO_CONTRATO { get; set; }
        public string TIPO_CONTRATO { get; set; }
        /// <summary>
        /// This is a non-nullable char, so a NULL in this column maps to '\0'.
        /// </summary>
        public char FLAG_CESSAO { get; set; }
        public string TIPO_RENDA { get; set; }
        public decimal? VLR_AVALIACAO { get; set; }
        public string SITUACAO_ORIGINAL { get; set; }
        public string PREVISAO_PROCESSO { get; set; }
        public string POSICAO_PROCESSO { get; set; }
        public string ANALISTA { get; set; }
        public DateTime? DT_ENVIO_ASSESSORIA { get; set; }
        public decimal? VLR_FGTS_APROVADO { get; set; }
        public decimal? VLR_SUBSIDIO_APROVADO { get; set; }
        public decimal? VLR_FINANCIAMENTO { get; set; }
        public decimal? TAXA_BANCO { get; set; }
        /// <summary>
        /// Filled through ToIntNullable. A value whose text does not parse as a whole int, NULL
        /// included, becomes null; for example, 3 gives 3 and 3.5 gives null.
        /// </summary>
        public int? BANCO_FINANCIAMENTO { get; set; }
        public decimal? TAXA_VMD { get; set; }
        public decimal? LOTE_ASSOCIATIVO { get; set; }
        public DateTime? DT_LOTE_ASSOCIATIVO { get; set; }
        public decimal? COD_NORVEDEX { get; set; }
        public decimal? COD_UNIDADE { get; set; }
        public DateTime? DT_HORA { get; set; }
        public decimal? VLR_MULTA { get; set; }
        public decimal? VLR_JUROS { get; set; }
        public decimal? TOTAL_PAGO_C { get; set; }
        public decimal? TOTAL_PAGO_NC { get; set; }
        public decimal? VLR_RECURSO_PROPRIO { get; set; }
        public DateTime? FLX_DT_CONGELAMENTO { get; set; }
        /// <summary>
        /// This is a nullable char, so a NULL in this column maps to null.
        /// </summary>
        public char? FLX_BO_SFH { get; set; }
        public string CNPJ_ASSESSORIA { get; set; }
        public decimal? COD_ASSESSORIA { get; set; }
        public decimal? NUM_CONTRATO_AG_FIN { get; set; }
        public decimal? VLR_TOTAL_APORTE { get; set; }
        public decimal? VLR_TOTAL_DEVOLUCAO { get; set; }
        /// <summary>
        /// Like BANCO_FINANCIAMENTO, a NULL or fractional value becomes null rather than zero.
        /// </summary>
        public int? CTO_RENEGOCIADO { get; set; }
        /// <summary>
        /// This is a non-nullable char too, so a NULL in this column maps to '\0'.
        /// </summary>
        public char CTO_CH_STATUS { get; set; }
    }
}
