/*
 * Checks EntryDate. The constructor and Parse reject impossible dates and dates such as 31.12.1969
 * with ArgumentOutOfRangeException. Parse takes day, month and year with dots or slashes and
 * unpadded parts, and ToString pads them to two digits. The Add methods carry across month and
 * year ends, dates compare in calendar order, and From drops the time of day.
 */
using System;
using Quanotra.Bacchus;
using Xunit;

namespace Quanotra.Bacchus.Tests;

public class EntryDateTests
{
    [Fact]
    public void ImpossibleDatesThrow()
    {
        // 30 February is out of range, which throws ArgumentOutOfRangeException and not
        // FormatException.
        Assert.Throws<ArgumentOutOfRangeException>(() => EntryDate.Parse("30.02.2024"));
        Assert.Throws<ArgumentOutOfRangeException>(() => new EntryDate(2024, 13, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => new EntryDate(1969, 12, 31));
    }

    [Fact]
    public void ParseAndToString()
    {
        var date = EntryDate.Parse("5.3.2024");

        Assert.Equal((2024, 3, 5), (date.Year, date.Month, date.Day));
        Assert.Equal("05.03.2024", date.ToString());
        // Slashes and zero-padded parts read as the same date as "5.3.2024".
        Assert.Equal(date, EntryDate.Parse("05/03/2024"));
    }

    [Fact]
    public void AddCrossesMonthAndYearEnds()
    {
        Assert.Equal(new EntryDate(2025, 1, 1), new EntryDate(2024, 12, 31).AddDays(1));
        // 31 January plus one month is clamped to 29 February in leap-year 2024, and 29 February
        // 2024 plus a year is clamped to 28 February 2025.
        Assert.Equal(new EntryDate(2024, 2, 29), new EntryDate(2024, 1, 31).AddMonths(1));
        Assert.Equal(new EntryDate(2025, 2, 28), new EntryDate(2024, 2, 29).AddYears(1));
    }

    [Fact]
    public void DatesCompareInCalendarOrder()
    {
        var a = new EntryDate(2024, 1, 31);
        var b = new EntryDate(2024, 2, 1);
        var c = new EntryDate(2025, 1, 1);

        Assert.True(a < b && b < c && c > a && a <= new EntryDate(2024, 1, 31) && b >= new EntryDate(2024, 2, 1));
        // CompareTo returns exactly -1, 1 and 0 here, not just any sign.
        Assert.Equal(-1, a.CompareTo(b));
        Assert.Equal(1, c.CompareTo(b));
        Assert.Equal(0, b.CompareTo(new EntryDate(2024, 2, 1)));
        Assert.True(default(EntryDate).IsEmpty());
        Assert.False(a.IsEmpty());
    }

    [Fact]
    public void FromDateTimeKeepsTheDay()
    {
        // 23:59 still gives 5 March: the time is dropped, not rounded.
        Assert.Equal(new EntryDate(2024, 3, 5), EntryDate.From(new DateTime(2024, 3, 5, 23, 59, 0)));
    }
}
