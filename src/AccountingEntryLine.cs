/*
 * Describes one line of an accounting entry: account, debit or credit, booking text, amount,
 * optional VAT and optional classification texts. Lines are immutable; Swap builds the mirror line
 * with the opposite operation and negated amounts. Equality compares every field, and the hash
 * mixes a subset of those fields, so equal lines hash alike.
 */
using System;
using System.Collections.Generic;

#nullable enable

namespace Quanotra.Bacchus;

public enum AccountingEntryLineOperation
{
    Debit,
    Credit,
}

public sealed class AccountingEntryLine : IEquatable<AccountingEntryLine>
{
    public AccountingEntryLine(
        AccountId accountId,
        AccountingEntryLineOperation operation,
        string bookingText,
        EntryAmount amount,
        EntryVatDetails? vat = default,
        string? costAccountingInfo = default,
        string? accountingGroup = default,
        string? accountingPeriod = default,
        string? accountingReference = default,
        CorrelationId sourceCorrelationId = default)
    {
        // Empty optional texts are stored as null, so a line built with "" and one built with null
        // compare equal.
        static string? Simplify(string? value) => string.IsNullOrEmpty(value) ? null : value;

        this.AccountId   = accountId;
        this.Operation   = operation;
        // Null booking text becomes "", which GetHashCode depends on when it calls
        // BookingText.GetHashCode.
        this.BookingText = bookingText ?? "";
        this.Amount      = amount;

        this.Vat = vat;
        this.CostAccountingInfo = Simplify(costAccountingInfo);
        this.AccountingGroup    = Simplify(accountingGroup);
        this.AccountingPeriod   = Simplify(accountingPeriod);
        this.AccountingReference = Simplify(accountingReference);
        this.SourceCorrelationId = sourceCorrelationId;
    }

    public AccountId AccountId { get; }
    public AccountingEntryLineOperation Operation { get; }
    public string BookingText { get; }
    public EntryAmount Amount { get; }
    public EntryVatDetails? Vat { get; }
    public string? CostAccountingInfo { get; }
    public string? AccountingGroup { get; }
    public string? AccountingPeriod { get; }
    public string? AccountingReference { get; }
    public CorrelationId SourceCorrelationId { get; }

    /// <summary>
    /// Example: a Debit line of 100 with VAT amount 19 becomes a Credit line of -100 with VAT
    /// amount -19; the VAT code and rate, the account and all texts stay the same.
    /// </summary>
    public AccountingEntryLine Swap()
    {
        // The default arm is reached only by an enum value other than Debit and Credit, such as a
        // cast integer.
        var operation = this.Operation switch
        {
            AccountingEntryLineOperation.Debit => AccountingEntryLineOperation.Credit,
            AccountingEntryLineOperation.Credit => AccountingEntryLineOperation.Debit,
            _ => throw new NotImplementedException($"{this.Operation} not implemented"),
        };

        var amount = this.Amount.ChangeSign();
        var vat    = this.Vat?.ChangeSign();

        return new AccountingEntryLine(
            this.AccountId,
            operation,
            this.BookingText,
            amount,
            vat,
            this.CostAccountingInfo,
            this.AccountingGroup,
            this.AccountingPeriod,
            this.AccountingReference,
            this.SourceCorrelationId);
    }

    public bool Equals(AccountingEntryLine? other)
    {
        if (other == null)
        {
            return false;
        }
        else
        {
            // Amount and Vat use their own == operators, which compare by value and treat two
            // nulls as equal.
            return this.AccountId == other.AccountId
                && this.Operation == other.Operation
                && this.BookingText == other.BookingText
                && this.Amount == other.Amount
                && this.Vat == other.Vat
                && this.CostAccountingInfo == other.CostAccountingInfo
                && this.AccountingGroup == other.AccountingGroup
                && this.AccountingPeriod == other.AccountingPeriod
                && this.AccountingReference == other.AccountingReference
                && this.SourceCorrelationId == other.SourceCorrelationId;
        }
    }

    public override bool Equals(object? obj)
    {
        return obj is AccountingEntryLine other && this.Equals(other);
    }

    /// <summary>
    /// Hashes AccountId, BookingText and SourceCorrelationId, all of which take part in Equals; the
    /// constant product is wrapped in unchecked because it overflows int at compile time.
    /// </summary>
    public override int GetHashCode()
    {
        return
            ((((unchecked(-465588319
                * -1521134295) + this.AccountId.GetHashCode())
                * -1521134295) + this.BookingText.GetHashCode())
                * -1521134295) + this.SourceCorrelationId.GetHashCode();
    }

    public static bool operator ==(AccountingEntryLine? left, AccountingEntryLine? right)
    {
        // EqualityComparer.Default handles null on either side before calling Equals, so two null
        // lines are equal and a null never equals a line.
        return EqualityComparer<AccountingEntryLine>.Default.Equals(left, right);
    }

    public static bool operator !=(AccountingEntryLine? left, AccountingEntryLine? right)
    {
        return !(left == right);
    }
}
