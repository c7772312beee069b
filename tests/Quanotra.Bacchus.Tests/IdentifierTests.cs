/*
 * Checks the string identifiers. AccountId, CorrelationId and EntryId compare by value with case
 * mattering, and Empty equals an id of "" and reports itself empty. EntryId converts implicitly
 * from a string and sorts ordinally, NewId gives 32 lower-case hex characters, and
 * BacchusClientResource accepts only such strings.
 */
using System;
using Quanotra.Bacchus;
using Xunit;

namespace Quanotra.Bacchus.Tests;

public class IdentifierTests
{
    [Fact]
    public void IdentifiersAreEqualByValue()
    {
        Assert.True(new AccountId("1000") == new AccountId("1000"));
        Assert.True(new AccountId("1000") != new AccountId("1020"));
        Assert.True(AccountId.Empty == new AccountId(""));
        Assert.True(AccountId.Empty.IsEmpty());

        Assert.True(new CorrelationId("c-1").Equals((object) new CorrelationId("c-1")));
        Assert.True(new CorrelationId("c-1") != new CorrelationId("c-2"));
        Assert.True(CorrelationId.Empty.IsEmpty());

        Assert.Equal(new EntryId("abc"), (EntryId) "abc");
        // Comparison is case-sensitive.
        Assert.True(new EntryId("abc") != new EntryId("ABC"));
    }

    [Fact]
    public void EntryIdsSortOrdinallyAndNewIdsDiffer()
    {
        var ids = new EntryId[] { "b", "a", "B" };
        Array.Sort(ids);
        // Ordinal order puts "B" (66) before "a" (97).
        Assert.Equal(new EntryId[] { "B", "a", "b" }, ids);

        var id = EntryId.NewId();
        Assert.Matches("^[0-9a-f]{32}$", id.Value);
        Assert.NotEqual(id, EntryId.NewId());
    }

    [Fact]
    public void ClientResourceTakesOnlyLowerCaseHexIdsOf32Characters()
    {
        var id = EntryId.NewId().Value;
        Assert.Equal(id, new BacchusClientResource(id).ResourceId);

        Assert.Throws<ArgumentNullException>(() => new BacchusClientResource(null!));
        // Throws for 31 characters, for 32 with the non-hex "g", and for 32 with an upper-case
        // "A".
        Assert.Throws<FormatException>(() => new BacchusClientResource(id.Substring(1)));
        Assert.Throws<FormatException>(() => new BacchusClientResource(id.Substring(1) + "g"));
        Assert.Throws<FormatException>(() => new BacchusClientResource(id.Substring(1) + "A"));
    }
}
