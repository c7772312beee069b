/*
 * Wraps an account identifier string in a value type with ordinal, value-based equality and a JSON
 * converter that reads and writes the bare string.
 */
using System;
using System.Text.Json.Serialization;
using Quanotra.Bacchus.JsonConverters;

#nullable enable

namespace Quanotra.Bacchus;

[JsonConverter(typeof(AccountIdConverter))]
public readonly struct AccountId : IEquatable<AccountId>
{
    /// <summary>
    /// Same as default(AccountId): the backing field is null, Value reads as "" and IsEmpty is
    /// true.
    /// </summary>
    public static readonly AccountId Empty = new AccountId();

    public AccountId(string value)
    {
        this.value = value;
    }

    public string Value => this.value ?? "";

    public bool IsEmpty() => string.IsNullOrEmpty(this.value);

    /// <summary>
    /// Both sides go through Value, so a null backing field and an empty string compare equal.
    /// </summary>
    public static bool operator ==(AccountId a, AccountId b) => a.Value == b.Value;
    public static bool operator !=(AccountId a, AccountId b) => a.Value != b.Value;

    public bool Equals(AccountId other) => this.Value == other.Value;

    public override bool Equals(object? obj)
    {
        if (obj is AccountId a)
        {
            return this.Equals(a);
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
