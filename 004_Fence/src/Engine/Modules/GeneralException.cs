using System;

namespace Fence.Engine.Modules
{
	/// <summary>
	/// Base of the application's own errors.
	/// </summary>
	public class GeneralException : Exception
	{
		public GeneralException() { }
		public GeneralException(string message) : base(message) { }
		public GeneralException(string message, Exception inner) : base(message, inner) { }
	}
}
