using System;
using System.Threading;

namespace Fence.Engine.Modules
{
	/// <summary>
	/// Sends a user notification to the server when its event is signalled.
	/// </summary>
	public interface IEventSender
	{
		WaitHandle Event { get; }

		string Message { set; }

		Guid EventId { get; }

		bool IsSenderActive { get; set; }

		void Send();
	}
}
