/*
 * Wraps a correlation string, used by entries and lines as a source reference, in a value type
 * with ordinal value equality and a JSON converter that reads and writes the bare string.
 */
using System;
using System.Text.Json.Serialization;
using Quanotra.Bacchus.JsonConverters;

#nullable enable

namespace Quanotra.Bacchus;

[JsonConverter(typeof(CorrelationIdConverter))]
public readonly struct CorrelationId : IEquatable<CorrelationId>
{
    /// <summary>
    /// Equals default(CorrelationId); AccountingEntry rejects this value as its source id.
    /// </summary>
    public static readonly CorrelationId Empty = new CorrelationId();

    public CorrelationId(string value)
    {
        this.value = value;
    }

    public string Value => this.value ?? "";

    public bool IsEmpty() => string.IsNullOrEmpty(this.value);

    /// <summary>
    /// Both sides go through Value, which maps a null field to "", so default and new
    /// CorrelationId("") are equal.
    /// </summary>
    public static bool operator ==(CorrelationId a, CorrelationId b) => a.Value == b.Value;
    public static bool operator !=(CorrelationId a, CorrelationId b) => a.Value != b.Value;

    public bool Equals(CorrelationId other)
    {
        return this.Value == other.Value;
    }

    public override bool Equals(object? obj)
    {
        if (obj is CorrelationId cid)
        {
            return this.Equals(cid);
        }
        else
        {
            return false;
        }

    }

    public override int GetHashCode() => this.Value.GetHashCode(StringComparison.Ordinal);

    public override string ToString() => this.Value;

    private readonly string? value;
}
