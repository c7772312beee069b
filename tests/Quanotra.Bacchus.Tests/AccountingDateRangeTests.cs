/*
 * Checks AccountingDateRange. A range built from one year runs from 1 January to 31 December and
 * is written as just the year, while any other range is written as its two dates. Parse reads both
 * forms back, accepts a space or a hyphen between the dates, and throws FormatException on other
 * text. Contains includes both end dates, and only the default range is empty.
 */
using System;
using Quanotra.Bacchus;
using Xunit;

namespace Quanotra.Bacchus.Tests;

public class AccountingDateRangeTests
{
    [Fact]
    public void WholeYearIsWrittenAsTheYear()
    {
        var range = AccountingDateRange.Create(2024);

        Assert.Equal(new EntryDate(2024, 1, 1), range.FirstDate);
        Assert.Equal(new EntryDate(2024, 12, 31), range.LastDate);
        Assert.Equal("2024", range.ToString());
        // Parsing the year text must give a value equal to Create, so the ToString round trip
        // loses nothing.
        Assert.Equal(range, AccountingDateRange.Parse("2024"));
    }

    [Fact]
    public void TwoDatesAreWrittenAsBoth()
    {
        var range = new AccountingDateRange(new EntryDate(2024, 7, 1), new EntryDate(2025, 6, 30));

        Assert.Equal("01.07.2024 30.06.2025", range.ToString());
        Assert.Equal(range, AccountingDateRange.Parse("01.07.2024 30.06.2025"));
        // A hyphen is accepted on input, although ToString writes a space.
        Assert.Equal(range, AccountingDateRange.Parse("01.07.2024-30.06.2025"));
    }

    [Fact]
    public void ContainsIncludesBothEnds()
    {
        var range = new AccountingDateRange(new EntryDate(2024, 7, 1), new EntryDate(2025, 6, 30));

        Assert.True(range.Contains(new EntryDate(2024, 7, 1)));
        Assert.True(range.Contains(new EntryDate(2025, 6, 30)));
        // The day before the first date and the day after the last date both fall outside.
        Assert.False(range.Contains(new EntryDate(2024, 6, 30)));
        Assert.False(range.Contains(new EntryDate(2025, 7, 1)));
    }

    [Fact]
    public void OnlyTheDefaultRangeIsEmpty()
    {
        Assert.True(default(AccountingDateRange).IsEmpty());
        Assert.False(AccountingDateRange.Create(2024).IsEmpty());
    }

    [Fact]
    public void BadTextThrowsFormatException()
    {
        // Neither a short number nor letters are accepted: both throw rather than yield a default
        // range.
        Assert.Throws<FormatException>(() => AccountingDateRange.Parse("24"));
        Assert.Throws<FormatException>(() => AccountingDateRange.Parse("abcd"));
    }
}
