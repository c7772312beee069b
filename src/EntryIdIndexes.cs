/*
 * Holds one or more unsigned index values in two forms: a single value in value with values empty,
 * or a list of two or more in values with value set to its first item. Count, Resolve and the JSON
 * converter pick the form from whether values is empty. Set never changes an instance; it returns
 * a new one, growing the list as needed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using Quanotra.Bacchus.JsonConverters;

#nullable enable

namespace Quanotra.Bacchus;

[JsonConverter(typeof(EntryIdIndexesConverter))]
public sealed class EntryIdIndexes
{
    public EntryIdIndexes(uint value)
    {
        this.value  = value;
        this.values = ImmutableList<uint>.Empty;
    }

    public EntryIdIndexes(IEnumerable<uint> values)
    {
        if (values == null)
        {
            throw new ArgumentNullException(nameof(values));
        }

        var v = values.ToImmutableList();

        switch (v.Count)
        {
            case 0:
                // An empty list has no single-value form, so it is refused.
                throw new NotSupportedException();

            // A one-item list collapses to the single form, so [5] and new EntryIdIndexes(5)
            // behave alike.
            case 1:
                this.value  = v[0];
                this.values = ImmutableList<uint>.Empty;
                break;

            default:
                this.value  = v[0];
                this.values = v;
                break;
        }
    }

    public int Count
    {
        get
        {
            if (this.values.Count == 0)
            {
                return 1;
            }
            else
            {
                return this.values.Count;
            }
        }
    }

    public uint GetSingleValue()
    {
        if (this.Count != 1)
        {
            throw new InvalidOperationException();
        }
        else
        {
            return this.value;
        }
    }

    public IReadOnlyList<uint> GetValues()
    {
        if (this.Count != 1)
        {
            return this.values;
        }
        else
        {
            throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// In the single form values is empty, so only index 0 resolves; in the list form index 0 is
    /// the first item.
    /// </summary>
    public bool CanResolve(int index)
    {
        return index == 0 || index < this.values.Count;
    }

    public uint Resolve(int index)
    {
        if (index == 0)
        {
            return this.value;
        }
        else
        {
            return this.values[index];
        }
    }

    public EntryIdIndexes Set(int index, uint value)
    {
        if (this.Count == 1)
        {
            if (index == 0)
            {
                return new EntryIdIndexes(value);
            }
            else
            {
                // Example: single value 7 with Set(2, 9) gives [7, 0, 9]; slots in between are
                // zero.
                var indexes = new uint[index+1];
                indexes[0] = this.value;
                indexes[index] = value;
                return new EntryIdIndexes(indexes);
            }
        }
        else
        {
            // The array is at least as long as the current list, so existing items keep their
            // positions when index falls inside it.
            var indexes = new uint[Math.Max(this.values.Count, index+1)];
            this.values.CopyTo(indexes);
            indexes[index] = value;
            return new EntryIdIndexes(indexes);
        }
    }

    readonly uint value;

    readonly ImmutableList<uint> values;
}
