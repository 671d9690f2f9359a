namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of RestorePassword; the numbers are the server codes.
	/// </summary>
	public enum RestorePasswordResult
	{
		Done = 0,
		WrongMail = 1,
		Error = -1,
		NetworkError = -2
	}
}
