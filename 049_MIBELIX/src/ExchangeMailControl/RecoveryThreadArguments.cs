/*
 * Carries the items and settings for a recovery run. Both flags default to true and the PST name
 * to empty.
 */
using System.Collections.Generic;

namespace MIBELIX.ExchangeMailControl
{
    public sealed class RecoveryThreadArguments
    {
        public List<object> RecoveryItemList = new List<object>();
        public string RestorePstFileName = string.Empty;

        public bool ShowDeletedMessages = true;
        public bool RemoteConnection = true;
    }
}
