/*
 * Pins the extension conversions: whole numbers become int while fractions give null rather than a
 * rounded value, DBNull gives null, and the text true is read regardless of case.
 */
using System;
using Xunit;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.Tests
{
    public class ExtensaoTests
    {
        [Theory]
        [InlineData(5, 5)]
        [InlineData(5.5, null)]
        public void ToIntNullableTakesWholeNumbersWithoutRounding(object valor, int? esperado)
        {
            Assert.Equal(esperado, valor.ToIntNullable());
        }

        [Fact]
        public void NullableConversionsGiveNullForDbNull()
        {
            Assert.Null(DBNull.Value.ToIntNullable());
            Assert.Null(DBNull.Value.ToDecimalNullable());
            Assert.Null(DBNull.Value.ToDateTimeNullable());
            Assert.Null(DBNull.Value.ToDoubleNullable());
        }

        [Theory]
        [InlineData("True", true)]
        [InlineData("tRUE", true)]
        [InlineData("S", false)]
        public void ToBooleanIsTrueOnlyForTheTextTrue(string valor, bool esperado)
        {
            Assert.Equal(esperado, valor.ToBoolean());
        }
    }
}
