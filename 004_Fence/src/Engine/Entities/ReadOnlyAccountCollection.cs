/*
 * A read-only view over an AccountCollection; ReadOnlyCollection wraps without copying, so later
 * changes to the source show through.
 */
using System.Collections.ObjectModel;

namespace Fence.Engine.Entities
{
    public class ReadOnlyAccountCollection : ReadOnlyCollection<PrincipalBase>
    {
        public ReadOnlyAccountCollection(AccountCollection collection)
                : base(collection)
        {
        }
    }
}
