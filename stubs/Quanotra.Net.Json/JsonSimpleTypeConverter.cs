// Stand-in for the maker's Quanotra.Net.Json library, which no registry serves:
// only the members that Quanotra.Bacchus calls, written from those callers.

using System;
using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable

namespace Quanotra.Net.Json;

/// <summary>
/// Reads a value from a JSON string through <c>parse</c>, and writes it as a JSON string
/// through <c>format</c>, or through the value's <c>ToString()</c> where none was given.
/// </summary>
public class JsonSimpleTypeConverter<T> : JsonConverter<T>
{
    public JsonSimpleTypeConverter(Func<string, T> parse, Func<T, string>? format = default)
    {
        this.parse  = parse;
        this.format = format;
    }

    public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        return this.parse(reader.GetString()!);
    }

    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(this.format == null ? value?.ToString() : this.format(value));
    }

    private readonly Func<string, T> parse;
    private readonly Func<T, string>? format;
}
