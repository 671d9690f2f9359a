namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of ChangePassword; the numbers are the server codes.
	/// </summary>
	public enum ChangePasswordResult
	{
		Done = 0,
		OldPasswordWrong = 1,
		Error = -1,
		NetworkError = -2
	}
}
