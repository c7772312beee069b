/*
 * Provides exactly two fixed pairings of line operations: Direct keeps debit as Debit and credit
 * as Credit, Swap exchanges them. The private constructor allows no other instances.
 */
namespace Quanotra.Bacchus;

public sealed class AccountingEntryDebitCredit
{
    public static readonly AccountingEntryDebitCredit Direct = new(AccountingEntryLineOperation.Debit, AccountingEntryLineOperation.Credit);
    public static readonly AccountingEntryDebitCredit Swap = new(AccountingEntryLineOperation.Credit, AccountingEntryLineOperation.Debit);

    private AccountingEntryDebitCredit(AccountingEntryLineOperation d, AccountingEntryLineOperation c)
    {
        this.Debit = d;
        this.Credit = c;
    }

    public AccountingEntryLineOperation Debit { get; }
    public AccountingEntryLineOperation Credit { get; }
}
