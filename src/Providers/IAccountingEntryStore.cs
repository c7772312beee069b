/*
 * Declares storage operations for accounting entries: adding, replacing and removing by EntryId,
 * moving one entry before or after another, and lookup by id or source correlation id with a
 * nullable result.
 */
#nullable enable

namespace Quanotra.Bacchus;

public interface IAccountingEntryStore
{
    void Add(AccountingEntry entry);
    void Replace(EntryId entryId, AccountingEntry entry);
    void Remove(EntryId entryId);

    void MoveAfter(EntryId entryId, EntryId afterEntryId);
    void MoveBefore(EntryId entryId, EntryId beforeEntryId);

    AccountingEntry? Find(EntryId entryId);
    AccountingEntry? Find(CorrelationId sourceCorrelationId);
}
