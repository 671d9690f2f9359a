namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of CheckAccountValidation; the numbers are the server codes.
	/// </summary>
	public enum CheckAccountValidationResult
	{
		Done = 0,
		NotConfirmed = 1,
		NotExists = 2,
		Error = -1,
		NetworkError = -2
	}
}
