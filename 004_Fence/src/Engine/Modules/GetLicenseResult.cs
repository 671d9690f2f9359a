namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of GetSetupKey; the numbers are the server codes.
	/// </summary>
	public enum GetLicenseResult
	{
		Done = 0,
		WrongAccount = 1,
		Error = -1,
		NetworkError = -2
	}
}
