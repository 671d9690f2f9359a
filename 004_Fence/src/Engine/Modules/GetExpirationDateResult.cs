namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of the licence expiration check.
	/// </summary>
	public enum GetExpirationDateResult
	{
		Done,
		NoLicense,
		Error,
		NetworkError
	}
}
