/*
 * Reads an AccountId from a JSON string and writes it back as its Value, through the shared
 * simple-type converter base.
 */
using Quanotra.Bacchus;
using Quanotra.Net.Json;
using System.Text.Json.Serialization;

namespace Quanotra.Bacchus.JsonConverters;

public sealed class AccountIdConverter
    : JsonSimpleTypeConverter<AccountId>
{
    public AccountIdConverter()
        : base(value =>
            new AccountId(value),
            x =>
                x.Value
              )
    {
    }
}
