/*
 * A sortable binding list of mailbox rows, with no added behavior.
 */
using MIBELIX.MIBELIXObjects;

namespace MIBELIX.ExchangeMailControl
{
    public sealed class MailboxItemCollection : SortableBindingList<MailboxItem>
    {
        public MailboxItemCollection()
        {
        }
    }
}
