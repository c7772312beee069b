/*
 * Represents a booking amount: an optional domestic Value, plus an amount in a foreign currency
 * with its currency code. Its text form, read by the JSON converter, is either a plain
 * invariant-culture number or three slash-separated parts, where "*" marks a missing domestic
 * value. Instances are immutable; ChangeSign makes the negated copy that AccountingEntryLine.Swap
 * uses.
 */
using System;
using System.Globalization;
using System.Text.Json.Serialization;
using Quanotra.Bacchus.JsonConverters;

#nullable enable

namespace Quanotra.Bacchus;

[JsonConverter(typeof(EntryAmountConverter))]
public sealed class EntryAmount : IEquatable<EntryAmount>
{
    /// <summary>
    /// Domestic-only amount: the foreign part is zero with an empty code, which ToString treats as
    /// absent.
    /// </summary>
    public EntryAmount(decimal value)
        : this(value, 0m, "")
    {
    }

    /// <summary>
    /// Foreign-only amount: Value stays null and prints as "*".
    /// </summary>
    public EntryAmount(decimal valueForeignCurrency, string? foreignCurrency)
        : this(null, valueForeignCurrency, foreignCurrency)
    {
    }

    public EntryAmount(decimal? value, decimal valueForeignCurrency, string? foreignCurrency)
    {
        this.Value = value;
        this.ValueForeignCurrency = valueForeignCurrency;
        this.ForeignCurrency = foreignCurrency;
    }

    public decimal? Value { get; }
    public decimal ValueForeignCurrency { get; }
    public string? ForeignCurrency { get; }

    /// <summary>
    /// The reference check covers two nulls; a null left side against a non-null right is unequal,
    /// and a.Equals handles a null right side.
    /// </summary>
    public static bool operator ==(EntryAmount? a, EntryAmount? b)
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

    public static bool operator !=(EntryAmount? a, EntryAmount? b)
    {
        return !(a == b);
    }

    public bool Equals(EntryAmount? other)
    {
        if (other is null)
        {
            return false;
        }
        else
        {
            return this.Value == other.Value
                && this.ValueForeignCurrency == other.ValueForeignCurrency
                && this.ForeignCurrency == other.ForeignCurrency;
        }
    }

    public override bool Equals(object? obj)
    {
        return obj is EntryAmount other && this.Equals(other);
    }

    /// <summary>
    /// Uses only Value; equal amounts share Value, so they share the hash.
    /// </summary>
    public override int GetHashCode()
    {
        return this.Value.GetHashCode();
    }

    public override string ToString()
    {
        // The short form is chosen only when the foreign amount is zero and the code is blank: new
        // EntryAmount(12.5m) prints "12.5", while new EntryAmount(12.5m, 10m, "USD") prints
        // "12.5/10/USD".
        if (this.ValueForeignCurrency == 0m && string.IsNullOrWhiteSpace(this.ForeignCurrency))
        {
            if (this.Value.HasValue)
            {
                return this.Value.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // A missing Value with no foreign part prints as an empty string.
                return "";
            }
        }
        else
        {
            string valueFormattedString = this.Value.HasValue ? this.Value.Value.ToString(CultureInfo.InvariantCulture) : "*";
            string valueForeignCurrencyFormattedString = this.ValueForeignCurrency.ToString(CultureInfo.InvariantCulture);

            return $"{valueFormattedString}/{valueForeignCurrencyFormattedString}/{this.ForeignCurrency!.ToString(CultureInfo.InvariantCulture)}";
        }
    }

    public EntryAmount ChangeSign()
    {
        return new EntryAmount(this.Value.HasValue ? -this.Value.Value : null,
                               -this.ValueForeignCurrency, this.ForeignCurrency);
    }

    public static EntryAmount Parse(string value)
    {
        ArgumentNullException.ThrowIfNull(value, nameof(value));

        var parts = value.Split('/');

        if (parts.Length == 1)
        {
            // Invariant culture means the decimal separator is always '.', matching ToString.
            return new EntryAmount(decimal.Parse(value, CultureInfo.InvariantCulture));
        }
        else
        {
            if (parts[0] == "*")
            {
                var valueForeignCurrency = decimal.Parse(parts[1], CultureInfo.InvariantCulture);
                var foreignCurrency      = parts[2];
                return new EntryAmount(valueForeignCurrency, foreignCurrency);
            }
            else
            {
                var originalValue        = decimal.Parse(parts[0], CultureInfo.InvariantCulture);
                var valueForeignCurrency = decimal.Parse(parts[1], CultureInfo.InvariantCulture);
                var foreignCurrency      = parts[2];
                return new EntryAmount(originalValue, valueForeignCurrency, foreignCurrency);
            }
        }
    }
}
