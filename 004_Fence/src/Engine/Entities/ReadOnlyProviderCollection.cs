/*
 * A read-only view over a ProviderCollection; changes to the wrapped collection stay visible
 * through it.
 */
using System.Collections.ObjectModel;

namespace Fence.Engine.Entities
{
    public class ReadOnlyProviderCollection : ReadOnlyCollection<ProviderBase>
    {
    public ReadOnlyProviderCollection(ProviderCollection collection) :
        base(collection) { }
    }
}
