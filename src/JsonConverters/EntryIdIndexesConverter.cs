/*
 * Converts EntryIdIndexes to and from JSON: a single value as a bare number, several as a number
 * array. A one-item array reads back as the single form.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Quanotra.Bacchus.JsonConverters;

public sealed class EntryIdIndexesConverter : JsonConverter<EntryIdIndexes>
{
    public EntryIdIndexesConverter()
    {
    }

    public override EntryIdIndexes Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.Number)
        {
            return new EntryIdIndexes((uint) reader.GetInt64());
        }
        else if (reader.TokenType == JsonTokenType.StartArray)
        {
            // Deserializing from the reader at StartArray consumes the whole array; an empty array
            // reaches the EntryIdIndexes constructor and throws NotSupportedException.
            var array = JsonSerializer.Deserialize<uint[]>(ref reader, options);

            if (array == null)
            {
                throw new InvalidOperationException($"Cannot deserialize JSON");
            }

            return new EntryIdIndexes(array);
        }
        else
        {
            throw new InvalidOperationException($"Cannot deserialize object, unexpected token type {reader.TokenType}");
        }
    }

    public override void Write(Utf8JsonWriter writer, EntryIdIndexes value, JsonSerializerOptions options)
    {
        if (value.Count == 1)
        {
            // The number is written raw in invariant culture, so no group separators or quotes
            // appear.
            writer.WriteRawValue(value.GetSingleValue().ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            var values = value.GetValues();
            JsonSerializer.Serialize(writer, values, options);
        }
    }
}
