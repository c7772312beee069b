/*
 * Passes EntryDate.Parse to the simple-type converter base, so dates are read from dd.MM.yyyy
 * text.
 */
using Quanotra.Bacchus;
using Quanotra.Net.Json;
using System.Text.Json.Serialization;

namespace Quanotra.Bacchus.JsonConverters;

public sealed class EntryDateConverter
    : JsonSimpleTypeConverter<EntryDate>
{
    public EntryDateConverter()
        : base(EntryDate.Parse)
    {
    }
}
