/*
 * Binds a list of email message items, with sorting, to list controls.
 */
using MIBELIX.MIBELIXObjects;
namespace MIBELIX.ExchangeMailControl
{
    public class EmailMessageItemCollection : SortableBindingList<EmailMessageItem>
    {
        public EmailMessageItemCollection()
            : base()
        {

        }
    }
}
