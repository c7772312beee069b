/*
 * Wraps an entry identifier string, compared and ordered ordinally, with implicit conversions from
 * string and Guid. New ids are Guids in "n" form, 32 hex digits without hyphens.
 */
using System;
using System.Text.Json.Serialization;
using Quanotra.Bacchus.JsonConverters;

#nullable enable

namespace Quanotra.Bacchus;

[JsonConverter(typeof(EntryIdConverter))]
public readonly struct EntryId : IEquatable<EntryId>, IComparable<EntryId>
{
    public EntryId(Guid id) : this(id.ToString("n"))
    {
    }

    /// <summary>
    /// Null becomes "", but default(EntryId) bypasses this constructor and leaves Value null, which
    /// GetHashCode and ToString guard against.
    /// </summary>
    public EntryId(string? value)
    {
        this.Value = value ?? "";
    }

    public string Value { get; }

    public bool IsEmpty() => string.IsNullOrEmpty(this.Value);

    public static EntryId NewId()
    {
        return new EntryId(Guid.NewGuid());
    }

    public static implicit operator EntryId(string value)
    {
        return new EntryId(value);
    }

    public static implicit operator EntryId(Guid value)
    {
        return new EntryId(value);
    }

    public static bool operator == (EntryId a, EntryId b)
    {
        return a.Value == b.Value;
    }

    public static bool operator != (EntryId a, EntryId b)
    {
        return a.Value != b.Value;
    }

    public bool Equals(EntryId other)
    {
        return this.Value == other.Value;
    }

    public override bool Equals(object? obj)
    {
        if (obj is EntryId id)
        {
            return this.Equals(id);
        }
        else
        {
            return false;
        }
    }

    public override int GetHashCode()
    {
        return this.Value?.GetHashCode(StringComparison.Ordinal) ?? 0;
    }

    public override string ToString()
    {
        return this.Value ?? "";
    }

    /// <summary>
    /// Ordinal comparison orders by character codes, independent of culture.
    /// </summary>
    public int CompareTo(EntryId other)
    {
        return string.CompareOrdinal(this.Value, other.Value);
    }
}
