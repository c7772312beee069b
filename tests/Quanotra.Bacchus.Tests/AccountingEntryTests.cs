/*
 * Checks AccountingEntry: which constructor arguments are required, how a default entry id is
 * replaced, ContentEqual, GetYear and GetYears. The Sale helper derives the source correlation id
 * and the texts from the document number, so two calls with the same arguments build entries with
 * equal content but separate ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanotra.Bacchus;
using Xunit;

namespace Quanotra.Bacchus.Tests;

public class AccountingEntryTests
{
    /// <summary>
    /// Debits 1100 and credits 3200 with the same amount; only the credit line carries VAT details
    /// and an accounting reference.
    /// </summary>
    internal static AccountingEntry Sale(EntryDate date, string documentNumber, EntryAmount amount) =>
        new AccountingEntry(date, documentNumber, new CorrelationId("src-" + documentNumber), new[]
        {
            new AccountingEntryLine(new AccountId("1100"), AccountingEntryLineOperation.Debit, "Invoice " + documentNumber, amount),
            new AccountingEntryLine(new AccountId("3200"), AccountingEntryLineOperation.Credit, "Invoice " + documentNumber, amount,
                new EntryVatDetails("V81", 8.1m, 7.49m), accountingReference: "R-" + documentNumber),
        });

    [Fact]
    public void ConstructorChecksItsArguments()
    {
        var date = new EntryDate(2024, 3, 5);
        var source = new CorrelationId("s");

        // A default date and a default correlation id count as missing, just like a null document
        // number, and the exception names the parameter.
        Assert.Equal("date", Assert.Throws<ArgumentNullException>(() => new AccountingEntry(default, "1", source, null)).ParamName);
        Assert.Equal("sourceCorrelationId", Assert.Throws<ArgumentNullException>(() => new AccountingEntry(date, "1", default, null)).ParamName);
        Assert.Equal("documentNumber", Assert.Throws<ArgumentNullException>(() => new AccountingEntry(date, null!, source, null)).ParamName);
        // An empty document number is accepted, and null lines give an empty Lines rather than an
        // exception.
        Assert.Empty(new AccountingEntry(date, "", source, null).Lines);
    }

    [Fact]
    public void DefaultEntryIdBecomesANewOne()
    {
        var date = new EntryDate(2024, 3, 5);
        var source = new CorrelationId("s");

        // In the overload that takes an EntryId first, a default id is replaced by a new one, so
        // two such entries differ, while a given id is kept.
        var entry = new AccountingEntry(default, date, "1", source);
        Assert.False(entry.EntryId.IsEmpty());
        Assert.NotEqual(entry.EntryId, new AccountingEntry(default, date, "1", source).EntryId);
        Assert.Equal(new EntryId("e-1"), new AccountingEntry(new EntryId("e-1"), date, "1", source).EntryId);
    }

    [Fact]
    public void ContentEqualIgnoresTheEntryIdOnly()
    {
        var amount = new EntryAmount(100m);
        var entry = Sale(new EntryDate(2024, 3, 5), "1", amount);
        var copy = Sale(new EntryDate(2024, 3, 5), "1", amount);

        // Entries built separately get different generated ids, so Equals is false while
        // ContentEqual is true.
        Assert.NotEqual(entry, copy);
        Assert.True(AccountingEntry.ContentEqual(entry, copy));
        // Changing only the date, only the document number or only the amount each breaks content
        // equality.
        Assert.False(AccountingEntry.ContentEqual(entry, Sale(new EntryDate(2024, 3, 6), "1", amount)));
        Assert.False(AccountingEntry.ContentEqual(entry, Sale(new EntryDate(2024, 3, 5), "2", amount)));
        Assert.False(AccountingEntry.ContentEqual(entry, Sale(new EntryDate(2024, 3, 5), "1", new EntryAmount(101m))));
    }

    [Fact]
    public void GetYearsListsEachYearOnceInOrderOfFirstUse()
    {
        var amount = new EntryAmount(1m);
        var entries = new[]
        {
            Sale(new EntryDate(2024, 12, 31), "1", amount),
            Sale(new EntryDate(2023, 1, 1), "2", amount),
            Sale(new EntryDate(2024, 1, 1), "3", amount),
        };

        Assert.Equal(2023, entries[1].GetYear());
        // 2024 is seen first and 2023 second, and the third entry's 2024 is already listed, so the
        // result is {2024, 2023} and not sorted.
        Assert.Equal(new[] { 2024, 2023 }, entries.GetYears());
        // ToList enumerates the sequence, so the test passes whether GetYears checks for null at
        // once or on first enumeration.
        Assert.Throws<ArgumentNullException>(() => ((IEnumerable<AccountingEntry>) null!).GetYears().ToList());
    }
}
