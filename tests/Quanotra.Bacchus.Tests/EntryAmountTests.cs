/*
 * Checks EntryAmount's three text forms: a plain number, two numbers with a currency, and a star
 * in place of the first number, which leaves Value null. Parse and ToString round-trip each form.
 * ChangeSign negates every number present and keeps the currency and a missing first value, and
 * EntryVatDetails.ChangeSign negates only its amount.
 */
using Quanotra.Bacchus;
using Xunit;

namespace Quanotra.Bacchus.Tests;

public class EntryAmountTests
{
    [Fact]
    public void ParseAndToStringOfTheThreeForms()
    {
        var plain = EntryAmount.Parse("12.5");
        Assert.Equal(12.5m, plain.Value);
        Assert.Equal("12.5", plain.ToString());

        var both = EntryAmount.Parse("100/90/EUR");
        Assert.Equal(new EntryAmount(100m, 90m, "EUR"), both);
        Assert.Equal("100/90/EUR", both.ToString());

        var foreignOnly = EntryAmount.Parse("*/90/EUR");
        Assert.Null(foreignOnly.Value);
        // The two-argument constructor builds the same value as the star form.
        Assert.Equal(new EntryAmount(90m, "EUR"), foreignOnly);
        Assert.Equal("*/90/EUR", foreignOnly.ToString());
    }

    [Fact]
    public void ChangeSignNegatesBothValues()
    {
        Assert.Equal("-12.5", EntryAmount.Parse("12.5").ChangeSign().ToString());
        Assert.Equal("-100/-90/EUR", EntryAmount.Parse("100/90/EUR").ChangeSign().ToString());
        // The star stays, since a missing value has nothing to negate.
        Assert.Equal("*/-90/EUR", EntryAmount.Parse("*/90/EUR").ChangeSign().ToString());
    }

    [Fact]
    public void VatChangeSignNegatesTheAmountOnly()
    {
        Assert.Equal(new EntryVatDetails("V81", 8.1m, -8.1m), new EntryVatDetails("V81", 8.1m, 8.1m).ChangeSign());
    }
}
