using System;
using RenlaVelPal;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void AmountInWordsUsesIndianGroupingAndPaise()
        {
            // The expected text starts with a space and always ends in "Only". Paise come after
            // "and".
            Assert.Equal(" One Thousand Two Hundred Fifty and Fifty Paise Only", Utility.Number2WordsConverter(1250.50m));
            // 12345678 groups as 1,23,45,678: one crore, twenty-three lakh, forty-five thousand,
            // six hundred seventy-eight.
            Assert.Equal(" One Crore Twenty Three Lakh Forty Five Thousand Six Hundred Seventy Eight Only", Utility.Number2WordsConverter(12345678m));
            Assert.Equal(" Zero Only", Utility.Number2WordsConverter(0m));
        }

        [Fact]
        public void DateValidationKeepsDatesInsideTheFinancialYear()
        {
            // These globals are shared static state, so save them and restore them in finally for
            // later tests.
            string from = MyGlobals.G_FINANCIALYEARFROM, to = MyGlobals.G_FINANCIALYEARTO;
            MyGlobals.G_FINANCIALYEARFROM = "01-Apr-2026";
            MyGlobals.G_FINANCIALYEARTO = "31-Mar-2027";
            try
            {
                // Dates before the year start are raised to it, dates after the end are lowered to
                // it, and the result is dd-MM-yyyy.
                Assert.Equal("01-04-2026", Utility.DateValidation("15-Mar-2026"));
                Assert.Equal("31-03-2027", Utility.DateValidation("02-Apr-2027"));
                Assert.Equal("10-01-2027", Utility.DateValidation("10-Jan-2027"));
            }
            finally
            {
                MyGlobals.G_FINANCIALYEARFROM = from;
                MyGlobals.G_FINANCIALYEARTO = to;
            }
        }
    }
}
