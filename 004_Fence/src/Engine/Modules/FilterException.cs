using System;

namespace Fence.Engine.Modules
{
	/// <summary>
	/// A call to the filter service failed; InnerException holds the original error.
	/// </summary>
	public class FilterException : Exception
	{
		public FilterException(string message) : base(message) { }

		/// <summary>
		/// args are the arguments of the failed call; callers pass an empty array.
		/// </summary>
		public FilterException(Exception inner, object[] args) : base(inner?.Message, inner) { }
	}
}
