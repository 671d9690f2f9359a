namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of a server request that has no codes of its own.
	/// </summary>
	public enum RequestResult
	{
		Done,
		Error,
		NetworkError
	}
}
