/*
 * Holds VAT data for a line, a code, a rate and an amount, compared by value. ChangeSign negates
 * only the amount and keeps code and rate, as AccountingEntryLine.Swap expects.
 */
using System;

#nullable enable

namespace Quanotra.Bacchus;

public sealed class EntryVatDetails : IEquatable<EntryVatDetails>
{
    public EntryVatDetails(string? code = default, decimal rate = 0m, decimal amount = 0m)
    {
        // Null code becomes "", so GetHashCode can call it without a null check.
        this.Code   = code ?? "";
        this.Rate   = rate;
        this.Amount = amount;
    }

    public string Code { get; }
    public decimal Rate { get; }
    public decimal Amount { get; }

    public static bool operator != (EntryVatDetails? a, EntryVatDetails? b)
    {
        return !(a == b);
    }

    /// <summary>
    /// The reference check makes two nulls equal; a null left side against a non-null right is
    /// unequal.
    /// </summary>
    public static bool operator == (EntryVatDetails? a, EntryVatDetails? b)
    {
        if (ReferenceEquals(a, b))
        {
            return true;
        }
        else if (a is null)
        {
            return false;
        }
        else
        {
            return a.Equals(b);
        }
    }

    public bool Equals(EntryVatDetails? other)
    {
        if (other is null)
        {
            return false;
        }
        else
        {
            return this.Code == other.Code
                && this.Rate == other.Rate
                && this.Amount == other.Amount;
        }
    }

    public override bool Equals(object? obj)
    {
        return obj is EntryVatDetails other && this.Equals(other);
    }

    public override int GetHashCode()
    {
        return this.Code.GetHashCode(StringComparison.Ordinal);
    }

    public EntryVatDetails ChangeSign()
    {
        return new EntryVatDetails(this.Code, this.Rate, -this.Amount);
    }
}
