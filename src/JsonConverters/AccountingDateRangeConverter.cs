/*
 * Hands AccountingDateRange.Parse to the simple-type converter base as the reader for ranges such
 * as "2024".
 */
using Quanotra.Bacchus;
using Quanotra.Net.Json;
using System.Text.Json.Serialization;

namespace Quanotra.Bacchus.JsonConverters;

public sealed class AccountingDateRangeConverter
    : JsonSimpleTypeConverter<AccountingDateRange>
{
    public AccountingDateRangeConverter()
        : base(AccountingDateRange.Parse)
    {
    }
}
