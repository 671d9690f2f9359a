using System;

namespace Fence.Engine.Modules
{
	/// <summary>
	/// The filter service refused the call or is not running, so a reconnect will not help.
	/// </summary>
	public class CriticalFilterException : FilterException
	{
		public CriticalFilterException(Exception inner, object[] args) : base(inner, args) { }
	}
}
