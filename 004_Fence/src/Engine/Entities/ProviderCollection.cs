/*
 * A mutable list of account providers that ReadOnlyProviderCollection can wrap.
 */
using System.Collections.ObjectModel;

namespace Fence.Engine.Entities
{
    public class ProviderCollection : Collection<ProviderBase>
    { }
}
