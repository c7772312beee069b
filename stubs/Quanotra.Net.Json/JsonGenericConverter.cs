// Stand-in for the maker's Quanotra.Net.Json library, which no registry serves:
// only the members that Quanotra.Bacchus calls, written from those callers.

using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable

namespace Quanotra.Net.Json;

public enum JsonGenericConverterNullability
{
    /// <summary>A JSON null is read and written as null, as System.Text.Json does.</summary>
    None,
}

/// <summary>
/// Builds the classes that have no public parameterless constructor and no [JsonConverter] of their own
/// through their public constructor with the most parameters, so that the constructor's checks run.
/// Strings and collections stay with System.Text.Json.
/// </summary>
public sealed class JsonGenericConverter : JsonConverterFactory
{
    public JsonGenericConverter(JsonGenericConverterNullability nullability)
    {
        // None, the one setting that exists, leaves nulls to System.Text.Json: nothing to keep.
    }

    public override bool CanConvert(Type typeToConvert)
    {
        var constructors = typeToConvert.GetConstructors();

        return typeToConvert.IsClass
            && !typeToConvert.IsAbstract
            && typeToConvert != typeof(string)
            && !typeof(IEnumerable).IsAssignableFrom(typeToConvert)
            && typeToConvert.GetCustomAttribute<JsonConverterAttribute>() == null
            && constructors.Length > 0
            && constructors.All(c => c.GetParameters().Length > 0);
    }

    public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
        return (JsonConverter) Activator.CreateInstance(typeof(ConstructorConverter<>).MakeGenericType(typeToConvert))!;
    }

    private sealed class ConstructorConverter<T> : JsonConverter<T>
    {
        public ConstructorConverter()
        {
            this.constructor = typeof(T).GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            this.parameters  = this.constructor.GetParameters();
        }

        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException($"Cannot read {typeToConvert.FullName} from {reader.TokenType}, an object was expected");
            }

            // A parameter that the JSON lacks gets its declared default; null gives a value type its default.
            var arguments = this.parameters.Select(p => p.HasDefaultValue ? p.DefaultValue : null).ToArray();

            while (reader.Read() && reader.TokenType == JsonTokenType.PropertyName)
            {
                var name  = reader.GetString();
                var index = Array.FindIndex(this.parameters, p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

                reader.Read();

                if (index < 0)
                {
                    reader.Skip();
                }
                else
                {
                    arguments[index] = JsonSerializer.Deserialize(ref reader, this.parameters[index].ParameterType, options);
                }
            }

            return (T) this.constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();

            foreach (var property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                writer.WritePropertyName(options.PropertyNamingPolicy?.ConvertName(property.Name) ?? property.Name);
                JsonSerializer.Serialize(writer, property.GetValue(value), property.PropertyType, options);
            }

            writer.WriteEndObject();
        }

        private readonly ConstructorInfo constructor;
        private readonly ParameterInfo[] parameters;
    }
}
