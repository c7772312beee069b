/*
 * Builds a CorrelationId from a JSON string and writes its Value back, so null and empty ids come
 * out as the same text.
 */
using Quanotra.Bacchus;
using Quanotra.Net.Json;
using System.Text.Json.Serialization;

namespace Quanotra.Bacchus.JsonConverters;

public sealed class CorrelationIdConverter
    : JsonSimpleTypeConverter<CorrelationId>
{
    public CorrelationIdConverter()
        : base(value =>
            new CorrelationId(value),
            x =>
                x.Value
              )
    {
    }
}
