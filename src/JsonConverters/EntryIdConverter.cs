/*
 * Reads an EntryId from a JSON string and writes its Value back; a null or empty string yields a
 * fresh id on each read, so the same input gives different ids.
 */
using Quanotra.Bacchus;
using Quanotra.Net.Json;
using System.Text.Json.Serialization;

namespace Quanotra.Bacchus.JsonConverters;

public sealed class EntryIdConverter
    : JsonSimpleTypeConverter<EntryId>
{
    public EntryIdConverter()
        : base(value =>
            string.IsNullOrEmpty(value) ? EntryId.NewId() : new EntryId(value),
            x =>
                x.Value
              )
    {
    }
}
