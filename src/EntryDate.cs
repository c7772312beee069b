/*
 * Stores a calendar date from 1970 to 2145 in one 16-bit number, ((year-1970)*12 + month-1)*31 +
 * day-1, giving every month 31 slots. Because the number grows with year, then month, then day,
 * comparison, equality and hashing work directly on it. Date arithmetic goes through DateTime and
 * back through the checking constructor, and the text form is dd.MM.yyyy.
 */
using System;
using System.Globalization;
using Quanotra.Bacchus.JsonConverters;
using System.Text.Json.Serialization;

#nullable enable

namespace Quanotra.Bacchus;

[JsonConverter(typeof(EntryDateConverter))]
public readonly struct EntryDate : IEquatable<EntryDate>, IComparable<EntryDate>
{
    /// <summary>
    /// Its encoded value is 0, the same as default(EntryDate), so IsEmpty is true for it.
    /// </summary>
    public static readonly EntryDate MinValue = new EntryDate(1970, 1, 1);
    /// <summary>
    /// 01.01.2146 encodes to 2112*31 = 65472, still inside UInt16; the unchecked constructor is
    /// needed because the public one stops at 2145.
    /// </summary>
    public static readonly EntryDate MaxValue = new EntryDate(2146, 1, 1, true);

    public EntryDate(int year, int month, int day)
    {
        // The year limit keeps the encoding inside UInt16: 31.12.2145 encodes to 2111*31+30 =
        // 65471.
        if (year < 1970 || year > 2145)
        {
            throw new ArgumentOutOfRangeException(nameof(year));
        }

        if (month < 1 || month > 12)
        {
            throw new ArgumentOutOfRangeException(nameof(month));
        }

        if (day < 1 || day > 31)
        {
            throw new ArgumentOutOfRangeException(nameof(day));
        }

        // Rejects days past the month end, such as 30 February, which the 1 to 31 test lets
        // through.
        if (day < 1 || day > DateTime.DaysInMonth(year, month))
        {
            throw new ArgumentOutOfRangeException(nameof(day));
        }

        // Example: 15.03.2024 gives ((54*12)+2)*31+14 = 20164.
        this.value = (UInt16) (((year - 1970)*12 + (month-1))*31 + (day-1));
    }

    private EntryDate(int year, int month, int day, bool assignWithoutCheck)
    {
        this.value = (UInt16) (((year - 1970)*12 + (month-1))*31 + (day-1));
    }

    private EntryDate(UInt16 value)
    {
        this.value = value;
    }

    /// <summary>
    /// Decoding 20164: 20164 % 31 = 14 gives day 15; 20164 / 31 = 650 and 650 % 12 = 2 gives month
    /// 3; 20164 / 372 = 54 gives year 2024.
    /// </summary>
    public int Day => 1 + this.value % 31;
    public int Month => 1 + (this.value / 31) % 12;
    public int Year => 1970 + this.value / 372;

    public bool IsEmpty() => this.value == 0;

    public static bool operator == (EntryDate a, EntryDate b)
    {
        return a.value == b.value;
    }

    public static bool operator != (EntryDate a, EntryDate b)
    {
        return a.value != b.value;
    }

    public static bool operator < (EntryDate a, EntryDate b)
    {
        return a.value < b.value;
    }

    public static bool operator <= (EntryDate a, EntryDate b)
    {
        return a.value <= b.value;
    }

    public static bool operator > (EntryDate a, EntryDate b)
    {
        return a.value > b.value;
    }

    public static bool operator >= (EntryDate a, EntryDate b)
    {
        return a.value >= b.value;
    }

    /// <summary>
    /// A result outside 1970 to 2145 makes the constructor throw ArgumentOutOfRangeException.
    /// </summary>
    public EntryDate AddDays(int days)
    {
        var date = new DateTime(this.Year, this.Month, this.Day);
        date = date.AddDays(days);
        return new EntryDate(date.Year, date.Month, date.Day);
    }

    /// <summary>
    /// DateTime.AddMonths clamps to the month end, so 31.01.2024 plus one month is 29.02.2024.
    /// </summary>
    public EntryDate AddMonths(int months)
    {
        var date = new DateTime(this.Year, this.Month, this.Day);
        date = date.AddMonths(months);
        return new EntryDate(date.Year, date.Month, date.Day);
    }

    public EntryDate AddYears(int years)
    {
        var date = new DateTime(this.Year, this.Month, this.Day);
        date = date.AddYears(years);
        return new EntryDate(date.Year, date.Month, date.Day);
    }

    public override int GetHashCode()
    {
        return this.value;
    }

    public override bool Equals(object? obj)
    {
        if (obj is EntryDate date)
        {
            return this.Equals(date);
        }
        else
        {
            return false;
        }
    }

    public bool Equals(EntryDate other)
    {
        return this.value == other.value;
    }

    public override string ToString()
    {
        // Day and month are zero-padded to two digits and the year is written plain, e.g.
        // "05.03.2024", which Parse reads back.
        return $"{this.Day:D2}.{this.Month:D2}.{this.Year:D}";
    }

    public static EntryDate Parse(string text)
    {
        // Accepts '.' or '/' as separator, in day, month, year order; fewer than three parts
        // throws IndexOutOfRangeException.
        var parts = text.Split('.', '/');

        var day   = int.Parse(parts[0], NumberStyles.Integer);
        var month = int.Parse(parts[1], NumberStyles.Integer);
        var year  = int.Parse(parts[2], NumberStyles.Integer);

        return new EntryDate(year, month, day);
    }

    public static EntryDate From(DateTime date)
    {
        return new EntryDate(date.Year, date.Month, date.Day);
    }

    public int CompareTo(EntryDate other)
    {
        if (this.value < other.value)
        {
            return -1;
        }
        else if (this.value > other.value)
        {
            return +1;
        }
        else
        {
            return 0;
        }
    }

    readonly UInt16 value;
}
