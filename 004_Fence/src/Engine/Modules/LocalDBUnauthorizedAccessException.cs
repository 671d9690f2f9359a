using System;

namespace Fence.Engine.Modules
{
	/// <summary>
	/// The local database file could not be written; the user has already been told.
	/// </summary>
	public class LocalDBUnauthorizedAccessException : Exception
	{
		public LocalDBUnauthorizedAccessException(Exception inner) : base(inner.Message, inner) { }
	}
}
