/*
 * Serializes any value to UTF-8 JSON with the shared default options and deserializes it with
 * options built once and reused. Deserialization adds a JsonGenericConverter on top of the
 * standard settings and refuses a null result.
 */
using Quanotra.Net.Json;
using System;
using System.Text.Json;

namespace Quanotra.Bacchus;

public static class BacchusSerializer
{
    public static byte[] SerializeToUtf8Bytes<T>(T item, bool indented = true)
    {
        // Options are fetched on each call because the indented flag changes them.
        var options = JsonSupport.GetDefaultSerializerOptions(indented);
        return JsonSerializer.SerializeToUtf8Bytes(item, options);
    }

    public static T DeserializeFromUtf8<T>(ReadOnlySpan<byte> utf8Json)
    {
        T? item = JsonSerializer.Deserialize<T>(utf8Json, BacchusSerializer.DeserializerOptions);

        // A JSON literal null deserializes to null; raising here lets callers rely on a non-null
        // T.
        if (item == null)
        {
            throw new InvalidOperationException($"Cannot deserialize UTF-8 JSON to {typeof(T).FullName}; got 'null' instead of an object");
        }

        return item;
    }

    static JsonSerializerOptions CreateDeserializerOptions()
    {
        var options = new JsonSerializerOptions();
        JsonSupport.ConfigureStandardSerialization(options);
        options.Converters.Add(new JsonGenericConverter(JsonGenericConverterNullability.None));
        return options;
    }

    private static readonly JsonSerializerOptions DeserializerOptions = BacchusSerializer.CreateDeserializerOptions();
}
