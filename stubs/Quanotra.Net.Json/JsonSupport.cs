// Stand-in for the maker's Quanotra.Net.Json library, which no registry serves:
// only the members that Quanotra.Bacchus calls, written from those callers.

using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable

namespace Quanotra.Net.Json;

public static class JsonSupport
{
    public static JsonSerializerOptions GetDefaultSerializerOptions(bool indented)
    {
        var options = new JsonSerializerOptions();
        JsonSupport.ConfigureStandardSerialization(options);
        options.WriteIndented = indented;
        return options;
    }

    /// <summary>camelCase property names, enum values written as their names.</summary>
    public static void ConfigureStandardSerialization(JsonSerializerOptions options)
    {
        options.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
        options.Converters.Add(new JsonStringEnumConverter());
    }
}
