/*
 * Adds nothing to BaseEventSender, so callers set Message and EventId before sending.
 */
namespace Fence.Engine.Modules
{
	internal class GroupPolicyChangedEventSender : BaseEventSender
	{
	}
}
