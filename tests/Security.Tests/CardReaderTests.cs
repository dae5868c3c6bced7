using Xunit;

namespace Security.Tests
{
    public class CardReaderTests
    {
        [Fact]
        public void CardTypeComesFromTheLeadingDigits()
        {
            Assert.Equal(ccreader.CardType.Visa, ccreader.GetCardType("4111 1111 1111 1111"));
            Assert.Equal(ccreader.CardType.Amex, ccreader.GetCardType("3782-822463-10005"));
            Assert.Equal(ccreader.CardType.MasterCard, ccreader.GetCardType("5105105105105100"));
        }

        [Fact]
        public void CardNumberMustPassTheDigitCheck()
        {
            Assert.True(ccreader.IsValidCreditCard("5105 1051 0510 5100"));
            Assert.False(ccreader.IsValidCreditCard("5105 1051 0510 5101"));
        }
    }
}
