/*
 * Holds the identifier of a remote accounting resource, accepted only as 32 lowercase hexadecimal
 * characters. The constructor validates, but default(BacchusClientResource) skips it and reads as
 * empty. Equality and hashing use ResourceId, so the default value equals no validated resource.
 */
using System;
using System.Linq;

namespace Quanotra.Bacchus;

public readonly struct BacchusClientResource : IEquatable<BacchusClientResource>
{
    public BacchusClientResource(string resourceId)
    {
        if (resourceId == null)
        {
            throw new ArgumentNullException(nameof(resourceId));
        }

        BacchusClientResource.ValidateResourceId(resourceId);

        this.resourceId = resourceId;
    }

    public string ResourceId => this.resourceId ?? "";

    public bool IsEmpty() => string.IsNullOrEmpty(this.resourceId);

    /// <summary>
    /// Uppercase letters, hyphens or any length other than 32 fail; a Guid formatted with "n", for
    /// example, passes.
    /// </summary>
    public static void ValidateResourceId(string resourceId)
    {
        if (resourceId == null || resourceId.Length != 32 || !resourceId.All(x => (x >= '0' && x <= '9') || (x >= 'a' && x <= 'f')))
        {
            throw new FormatException("The resource ID has an incorrect format");
        }
    }

    public bool Equals(BacchusClientResource other)
    {
        return this.ResourceId == other.ResourceId;
    }

    public override bool Equals(object? obj)
    {
        if (obj is BacchusClientResource other)
        {
            return this.Equals(other);
        }
        else
        {
            return false;
        }
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(this.ResourceId);
    }

    public static bool operator ==(BacchusClientResource a, BacchusClientResource b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(BacchusClientResource a, BacchusClientResource b)
    {
        return !(a == b);
    }

    private readonly string resourceId;
}
