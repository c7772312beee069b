/*
 * Declares asynchronous operations against a remote accounting service: creating an accounting
 * directory that yields a BacchusClientResource, deleting one, and sending entries under an
 * AccountingUpdateMode. Each call takes an encryption key, an access token and an optional
 * cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Quanotra.Bacchus;

public interface IBacchusClient
{
    Task<BacchusClientResource> CreateAccountingDir(string name, string encryptionKey, string accessToken, string syncTicketJson, CancellationToken ct = default);
    
    Task DeleteAccountingDir(BacchusClientResource resource, string encryptionKey, string accessToken, CancellationToken ct = default);
    Task AddOrUpdateAccountingEntries(BacchusClientResource resource, string encryptionKey, string accessToken, IEnumerable<AccountingEntry> entries, AccountingUpdateMode mode, CancellationToken ct = default);
}

public enum AccountingUpdateMode
{
    Merge,
    Replace,
}
