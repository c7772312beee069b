using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Quanotra.Bacchus;
using Xunit;

namespace Quanotra.Bacchus.Tests;

public class JsonTests
{
    private static T RoundTrip<T>(T value, out string json)
    {
        // The JSON is written without indentation, so the assertions can match exact substrings.
        var bytes = BacchusSerializer.SerializeToUtf8Bytes(value, indented: false);
        json = Encoding.UTF8.GetString(bytes);
        return BacchusSerializer.DeserializeFromUtf8<T>(bytes);
    }

    [Fact]
    public void EntriesRoundTrip()
    {
        var entries = new List<AccountingEntry>
        {
            AccountingEntryTests.Sale(new EntryDate(2024, 3, 5), "1", EntryAmount.Parse("100/90/EUR")),
            AccountingEntryTests.Sale(new EntryDate(2025, 1, 2), "2", EntryAmount.Parse("12.5")),
        };

        var read = RoundTrip(entries, out var json);

        // Dates are written as dd.MM.yyyy strings, amounts in their slash form, and enums as their
        // names.
        Assert.Contains("\"date\":\"05.03.2024\"", json);
        Assert.Contains("\"amount\":\"100/90/EUR\"", json);
        Assert.Contains("\"operation\":\"Credit\"", json);
        Assert.Equal(entries.Count, read.Count);
        Assert.All(entries.Zip(read), pair =>
        {
            // EntryId survives the round trip, which ContentEqual alone would not show.
            Assert.Equal(pair.First.EntryId, pair.Second.EntryId);
            Assert.True(AccountingEntry.ContentEqual(pair.First, pair.Second));
            Assert.Equal("R-" + pair.First.DocumentNumber, pair.Second.Lines[1].AccountingReference);
        });
    }

    [Fact]
    public void DateRangesRoundTrip()
    {
        var year = AccountingDateRange.Create(2024);
        var dates = new AccountingDateRange(new EntryDate(2024, 7, 1), new EntryDate(2025, 6, 30));

        Assert.Equal(year, RoundTrip(year, out var json));
        // A whole-year range is written as the year only. A two-date range is written as both
        // dates.
        Assert.Equal("\"2024\"", json);
        Assert.Equal(dates, RoundTrip(dates, out json));
        Assert.Equal("\"01.07.2024 30.06.2025\"", json);
    }

    [Fact]
    public void EntryIdIndexesRoundTripAsNumberOrArray()
    {
        Assert.Equal(5u, RoundTrip(new EntryIdIndexes(5), out var json).GetSingleValue());
        // A single index is written as a bare number and a list as an array. A JSON string is
        // refused with InvalidOperationException.
        Assert.Equal("5", json);
        Assert.Equal(new uint[] { 5, 0, 7 }, RoundTrip(new EntryIdIndexes(new uint[] { 5, 0, 7 }), out json).GetValues());
        Assert.Equal("[5,0,7]", json);
        Assert.Throws<InvalidOperationException>(() => BacchusSerializer.DeserializeFromUtf8<EntryIdIndexes>("\"5\""u8));
    }

    [Fact]
    public void NullIsRefused()
    {
        // A JSON null is refused instead of giving a null entry.
        Assert.Throws<InvalidOperationException>(() => BacchusSerializer.DeserializeFromUtf8<AccountingEntry>("null"u8));
    }

    [Fact]
    public void EntryIsBuiltThroughItsConstructor()
    {
        // An empty entryId is replaced with a new id. "Date" matches despite its case, the unknown
        // property is skipped, and missing lines give an empty list.
        var entry = BacchusSerializer.DeserializeFromUtf8<AccountingEntry>(
            """{"entryId":"","Date":"05.03.2024","documentNumber":"7","sourceCorrelationId":"s","unknown":[1]}"""u8);

        Assert.False(entry.EntryId.IsEmpty());
        Assert.Equal(new EntryDate(2024, 3, 5), entry.Date);
        Assert.Empty(entry.Lines);

        // A missing documentNumber reaches the constructor as null, and the constructor's own
        // ArgumentNullException comes through with that parameter name.
        var error = Assert.Throws<ArgumentNullException>(() => BacchusSerializer.DeserializeFromUtf8<AccountingEntry>(
            """{"date":"05.03.2024","sourceCorrelationId":"s"}"""u8));
        Assert.Equal("documentNumber", error.ParamName);
    }
}
