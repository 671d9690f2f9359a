namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of Authenticate; the numbers are the server codes.
	/// </summary>
	public enum AuthorizationResult
	{
		Done = 0,
		WrongAccount = 1,
		Error = -1,
		NetworkError = -2
	}
}
