/*
 * Models one booking entry: an identity, a date, a document number, a source correlation id and an
 * immutable list of lines. Identity and content are kept apart: Equals and GetHashCode use only
 * EntryId, while ContentEqual compares everything except EntryId. GetYears yields the distinct
 * years of a set of entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Quanotra.Bacchus.JsonConverters;

#nullable enable

namespace Quanotra.Bacchus;

public sealed class AccountingEntry
{
    public AccountingEntry(
        EntryId entryId = default,
        EntryDate date = default,
        string? documentNumber = default,
        CorrelationId sourceCorrelationId = default,
        IEnumerable<AccountingEntryLine>? lines = default)
    {
        // An EntryDate is empty when its encoded value is zero, which is both default(EntryDate)
        // and 01.01.1970.
        if (date.IsEmpty())
        {
            throw new ArgumentNullException(nameof(date));
        }

        if (sourceCorrelationId.IsEmpty())
        {
            throw new ArgumentNullException(nameof(sourceCorrelationId));
        }

        // An empty id, including the parameter default, is replaced by a fresh Guid-based id, so
        // two entries built without an id are not equal even with identical content.
        this.EntryId = entryId.IsEmpty() ? EntryId.NewId() : entryId;
        this.Date = date;
        this.DocumentNumber = documentNumber ?? throw new ArgumentNullException(nameof(documentNumber));
        // The lines are taken into an immutable list, so later changes to the caller's collection
        // do not reach the entry.
        this.lines = lines == null ? ImmutableList<AccountingEntryLine>.Empty : lines.ToImmutableList();
        this.SourceCorrelationId = sourceCorrelationId;
    }

    public AccountingEntry(
        EntryDate date,
        string documentNumber,
        CorrelationId sourceCorrelationId,
        IEnumerable<AccountingEntryLine>? lines)
        : this(EntryId.NewId(), date, documentNumber, sourceCorrelationId, lines)
    {
    }

    public EntryId                       EntryId             { get; }
    public EntryDate                     Date                { get; }
    public string                        DocumentNumber      { get; }
    public IImmutableList<AccountingEntryLine> Lines         => this.lines;
    public CorrelationId                 SourceCorrelationId { get; }

    public int GetYear() => this.Date.Year;

    public override bool Equals(object? obj)
    {
        return obj is AccountingEntry other && this.EntryId == other.EntryId;
    }

    public override int GetHashCode()
    {
        return this.EntryId.GetHashCode();
    }

    /// <summary>
    /// Lines are compared in order through AccountingEntryLine equality, so the same lines in
    /// another order are not content-equal.
    /// </summary>
    public static bool ContentEqual(AccountingEntry a, AccountingEntry b)
    {
        if (a.Date == b.Date
            && a.DocumentNumber == b.DocumentNumber
            && a.SourceCorrelationId == b.SourceCorrelationId
            && a.Lines.SequenceEqual(b.Lines))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private readonly ImmutableList<AccountingEntryLine> lines;
}

public static class AccountingEntryExtensions
{
    /// <summary>
    /// Being an iterator, the method runs nothing, including the null check, until enumeration
    /// starts; years come out in first-seen order, each once.
    /// </summary>
    public static IEnumerable<int> GetYears(this IEnumerable<AccountingEntry> entries)
    {
        if (entries == null)
        {
            throw new ArgumentNullException(nameof(entries));
        }

        var hash = new HashSet<int>();

        foreach (var entry in entries)
        {
            var year = entry.GetYear();

            if (hash.Add(year))
            {
                yield return year;
            }
        }
    }
}
