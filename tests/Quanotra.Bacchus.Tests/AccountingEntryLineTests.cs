/*
 * Checks AccountingEntryLine. The constructor turns a null booking text into "" and empty optional
 * texts into null. Swap exchanges debit and credit and negates the amount and the VAT amount while
 * keeping every other field. Equality covers all fields. Also checks the Direct and Swap pairs of
 * AccountingEntryDebitCredit.
 */
using Quanotra.Bacchus;
using Xunit;

namespace Quanotra.Bacchus.Tests;

public class AccountingEntryLineTests
{
    [Fact]
    public void EmptyTextsBecomeNull()
    {
        var line = new AccountingEntryLine(new AccountId("1000"), AccountingEntryLineOperation.Debit, null!, new EntryAmount(1m),
            costAccountingInfo: "", accountingGroup: "", accountingPeriod: "", accountingReference: "");

        // Booking text becomes "" and never null, unlike the four optional texts below.
        Assert.Equal("", line.BookingText);
        Assert.Null(line.CostAccountingInfo);
        Assert.Null(line.AccountingGroup);
        Assert.Null(line.AccountingPeriod);
        Assert.Null(line.AccountingReference);
    }

    [Fact]
    public void SwapFlipsOperationAndSigns()
    {
        var line = new AccountingEntryLine(new AccountId("3200"), AccountingEntryLineOperation.Credit, "Sale",
            EntryAmount.Parse("100/90/EUR"), new EntryVatDetails("V81", 8.1m, 7.5m), "K1", "G1", "P1", "R1", new CorrelationId("l-1"));

        var swapped = line.Swap();

        Assert.Equal(AccountingEntryLineOperation.Debit, swapped.Operation);
        // Both numbers of the slash amount are negated: 100/90/EUR becomes -100/-90/EUR, and the
        // currency is kept.
        Assert.Equal(EntryAmount.Parse("-100/-90/EUR"), swapped.Amount);
        // Only the VAT amount changes sign (7.5 to -7.5); the code and the 8.1 stay as they were.
        Assert.Equal(new EntryVatDetails("V81", 8.1m, -7.5m), swapped.Vat);
        Assert.Equal(("3200", "Sale", "K1", "G1", "P1", "R1", "l-1"),
            (swapped.AccountId.Value, swapped.BookingText, swapped.CostAccountingInfo, swapped.AccountingGroup,
             swapped.AccountingPeriod, swapped.AccountingReference, swapped.SourceCorrelationId.Value));
        Assert.NotEqual(line, swapped);
        // Swapping twice gives a line equal to the original, so Swap is its own inverse.
        Assert.Equal(line, swapped.Swap());
        // A line that differs only in its accounting reference, R1 against R2, is unequal, so
        // equality covers that field too.
        Assert.NotEqual(line, new AccountingEntryLine(new AccountId("3200"), AccountingEntryLineOperation.Credit, "Sale",
            EntryAmount.Parse("100/90/EUR"), new EntryVatDetails("V81", 8.1m, 7.5m), "K1", "G1", "P1", "R2", new CorrelationId("l-1")));
    }

    [Fact]
    public void DebitCreditDirectAndSwap()
    {
        // Direct keeps Debit as Debit and Credit as Credit, while Swap exchanges them.
        Assert.Equal((AccountingEntryLineOperation.Debit, AccountingEntryLineOperation.Credit),
            (AccountingEntryDebitCredit.Direct.Debit, AccountingEntryDebitCredit.Direct.Credit));
        Assert.Equal((AccountingEntryLineOperation.Credit, AccountingEntryLineOperation.Debit),
            (AccountingEntryDebitCredit.Swap.Debit, AccountingEntryDebitCredit.Swap.Credit));
    }
}
