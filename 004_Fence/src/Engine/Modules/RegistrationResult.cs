namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of RegisterUserWoSetup; the numbers are the server codes.
	/// </summary>
	public enum RegistrationResult
	{
		Done = 0,
		UserExists = 1,
		NickNameExists = 2,
		Error = -1,
		NetworkError = -2
	}
}
