/*
 * Represents an inclusive span of entry dates, with a compact text form that its JSON converter
 * reads. A range covering exactly one calendar year prints as the four-digit year and parses back
 * through Create. Any other range prints as two dd.MM.yyyy dates separated by a space. Equality,
 * hashing and containment all rest on the two EntryDate values, which compare by their encoded
 * number.
 */
using System;
using System.Globalization;
using Quanotra.Bacchus.JsonConverters;
using System.Text.Json.Serialization;

namespace Quanotra.Bacchus;

[JsonConverter(typeof(AccountingDateRangeConverter))]
public readonly struct AccountingDateRange : IEquatable<AccountingDateRange>
{
    public AccountingDateRange(EntryDate firstDate, EntryDate lastDate)
    {
        this.FirstDate = firstDate;
        this.LastDate = lastDate;
    }

    public EntryDate FirstDate { get; }
    public EntryDate LastDate { get; }

    /// <summary>
    /// Both ends must be empty; since an EntryDate whose encoded value is zero counts as empty, a
    /// range from 01.01.1970 to 01.01.1970 also counts.
    /// </summary>
    public bool IsEmpty()
    {
        return this.FirstDate.IsEmpty() && this.LastDate.IsEmpty();
    }

    /// <summary>
    /// Both bounds are inclusive: for Create(2024), 01.01.2024 and 31.12.2024 both return true.
    /// </summary>
    public bool Contains(EntryDate date)
    {
        return date >= this.FirstDate && date <= this.LastDate;
    }

    public bool Equals(AccountingDateRange other)
    {
        return this.FirstDate == other.FirstDate && this.LastDate == other.LastDate;
    }

    public override bool Equals(object obj)
    {
        if (obj is AccountingDateRange other)
        {
            return this.Equals(other);
        }
        else
        {
            return false;
        }
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(this.FirstDate, this.LastDate);
    }

    public static bool operator ==(AccountingDateRange a, AccountingDateRange b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(AccountingDateRange a, AccountingDateRange b)
    {
        return !a.Equals(b);
    }

    public static AccountingDateRange Create(int year)
    {
        return new AccountingDateRange(new EntryDate(year, 1, 1), new EntryDate(year, 12, 31));
    }

    public override string ToString()
    {
        // Example: Create(2024) passes every test and prints "2024"; 01.03.2024 to 31.03.2024
        // fails the month test and prints "01.03.2024 31.03.2024".
        if (this.FirstDate.Day == 1
            && this.FirstDate.Month == 1
            && this.LastDate.Day == 31
            && this.LastDate.Month == 12
            && this.FirstDate.Year == this.LastDate.Year)
        {
            return this.FirstDate.Year.ToString("D4");
        }
        else
        {
            return this.FirstDate.ToString() + " " + this.LastDate.ToString();
        }
    }

    public static AccountingDateRange Parse(string value)
    {
        // Splitting on both space and '-' lets "01.03.2024-31.03.2024" parse like the
        // space-separated form that ToString writes.
        var parts = value.Split(' ', '-');

        // A single four-character part is read as a year; any other single part, or three or more
        // parts, falls through to the FormatException.
        if (parts.Length == 1 && value.Length == 4)
        {
            return AccountingDateRange.Create(int.Parse(value, NumberStyles.Integer));
        }
        else if (parts.Length == 2)
        {
            var first = EntryDate.Parse(parts[0]);
            var last  = EntryDate.Parse(parts[1]);
            return new AccountingDateRange(first, last);
        }

        throw new FormatException("Invalid date range format.");
    }
}
