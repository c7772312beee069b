/*
 * Passes EntryAmount.Parse to the simple-type converter base, so amounts are read from their
 * slash-separated text form.
 */
using Quanotra.Bacchus;
using Quanotra.Net.Json;
using System.Text.Json.Serialization;

namespace Quanotra.Bacchus.JsonConverters;

public sealed class EntryAmountConverter
    : JsonSimpleTypeConverter<EntryAmount>
{
    public EntryAmountConverter()
        : base(EntryAmount.Parse)
    {
    }
}
