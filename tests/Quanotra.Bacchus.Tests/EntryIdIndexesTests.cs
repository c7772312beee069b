/*
 * Checks EntryIdIndexes, which holds either one unsigned value or a list of them. GetSingleValue
 * and GetValues each throw InvalidOperationException in the other form. Set returns a new value
 * and leaves the old one as it was; setting past the end pads with zeros and turns a single value
 * into a list. An empty or null list is refused.
 */
using System;
using Quanotra.Bacchus;
using Xunit;

namespace Quanotra.Bacchus.Tests;

public class EntryIdIndexesTests
{
    [Fact]
    public void SingleValue()
    {
        var indexes = new EntryIdIndexes(5);

        Assert.Equal(1, indexes.Count);
        Assert.Equal(5u, indexes.GetSingleValue());
        // A single value has no list form.
        Assert.Throws<InvalidOperationException>(() => indexes.GetValues());
        Assert.True(indexes.CanResolve(0));
        Assert.False(indexes.CanResolve(1));
        Assert.Equal(5u, indexes.Resolve(0));
        Assert.Equal(9u, indexes.Set(0, 9).GetSingleValue());
        // A one-element array gives the single-value form.
        Assert.Equal(7u, new EntryIdIndexes(new uint[] { 7 }).GetSingleValue());
    }

    [Fact]
    public void SetBeyondTheSingleValueMakesAList()
    {
        // Set(2, 7) on the single value 5 fills the gap at index 1 with 0, giving 5, 0, 7 and a
        // Count of 3.
        var indexes = new EntryIdIndexes(5).Set(2, 7);

        Assert.Equal(3, indexes.Count);
        Assert.Equal(new uint[] { 5, 0, 7 }, indexes.GetValues());
        Assert.Throws<InvalidOperationException>(() => indexes.GetSingleValue());
        Assert.True(indexes.CanResolve(2));
        // CanResolve is true only for an index below Count.
        Assert.False(indexes.CanResolve(3));
        Assert.Equal(7u, indexes.Resolve(2));
        Assert.Equal(5u, indexes.Resolve(0));
    }

    [Fact]
    public void SetOnAListReplacesOrGrows()
    {
        var indexes = new EntryIdIndexes(new uint[] { 5, 0, 7 });

        Assert.Equal(new uint[] { 5, 3, 7 }, indexes.Set(1, 3).GetValues());
        // Set(4, 1) on three values grows the list to five, padding index 3 with 0.
        Assert.Equal(new uint[] { 5, 0, 7, 0, 1 }, indexes.Set(4, 1).GetValues());
        // The earlier Set calls left this instance unchanged.
        Assert.Equal(new uint[] { 5, 0, 7 }, indexes.GetValues());
    }

    [Fact]
    public void AnEmptyListIsRefused()
    {
        // An empty list throws NotSupportedException, while null throws ArgumentNullException.
        Assert.Throws<NotSupportedException>(() => new EntryIdIndexes(Array.Empty<uint>()));
        Assert.Throws<ArgumentNullException>(() => new EntryIdIndexes(null!));
    }
}
