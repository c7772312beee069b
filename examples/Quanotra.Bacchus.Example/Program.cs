/*
 * Builds two accounting entries, a sale and a purchase, whose debit and credit lines balance
 * (108.10 = 100 + 8.10, and 93.50 on each side). It prints the years the entries fall in and one
 * purchase line beside its swapped form. It then serializes the list to UTF-8 JSON, prints that
 * JSON, reads it back and reports for each entry whether the copy has the same content as the
 * original.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quanotra.Bacchus;

var sale = new AccountingEntry(new EntryDate(2024, 12, 30), "INV-17", new CorrelationId("shop-17"), new[]
{
    new AccountingEntryLine(new AccountId("1100"), AccountingEntryLineOperation.Debit, "Invoice 17", EntryAmount.Parse("108.10")),
    new AccountingEntryLine(new AccountId("3200"), AccountingEntryLineOperation.Credit, "Invoice 17", EntryAmount.Parse("100")),
    new AccountingEntryLine(new AccountId("2200"), AccountingEntryLineOperation.Credit, "VAT invoice 17", EntryAmount.Parse("8.10"),
        new EntryVatDetails("V81", 8.1m, 8.10m)),
});

// The slash form of EntryAmount is the one that EntryAmountTests shows ToString writing back
// unchanged, and both lines of this entry carry the same amount, so debit and credit match.
var purchase = new AccountingEntry(new EntryDate(2025, 1, 3), "PO-4", new CorrelationId("supplier-4"), new[]
{
    new AccountingEntryLine(new AccountId("4000"), AccountingEntryLineOperation.Debit, "Goods from Lyon", EntryAmount.Parse("93.50/100/EUR"),
        new EntryVatDetails("I81", 8.1m, 7.57m)),
    new AccountingEntryLine(new AccountId("2000"), AccountingEntryLineOperation.Credit, "Goods from Lyon", EntryAmount.Parse("93.50/100/EUR")),
});

var entries = new List<AccountingEntry> { sale, purchase };

// GetYears lists each year once, in order of first use, so this prints "2024, 2025".
Console.WriteLine("Years: " + string.Join(", ", entries.GetYears()));

// Vat is null on lines without VAT details, so the ?. chain falls back to "-".
static string Describe(AccountingEntryLine line) =>
    $"{line.Operation} {line.AccountId} {line.Amount} VAT {line.Vat?.Amount.ToString() ?? "-"} \"{line.BookingText}\"";

var line = purchase.Lines[0];
Console.WriteLine("Line:    " + Describe(line));
// Swap gives a line with debit and credit exchanged and with the amount and VAT amount negated, as
// AccountingEntryLineTests checks.
Console.WriteLine("Swapped: " + Describe(line.Swap()));

var json = BacchusSerializer.SerializeToUtf8Bytes(entries);
Console.WriteLine(Encoding.UTF8.GetString(json));

// The list comes back in the same order, so index i pairs each written entry with its read-back
// copy.
var read = BacchusSerializer.DeserializeFromUtf8<List<AccountingEntry>>(json);
for (var i = 0; i < entries.Count; i++)
{
    // ContentEqual compares everything but the entry id.
    Console.WriteLine($"{entries[i].DocumentNumber} read back equal: {AccountingEntry.ContentEqual(entries[i], read[i])}");
}
