namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of LinkLicense; the numbers are the server codes.
	/// </summary>
	public enum SetLicenseResult
	{
		Done = 0,
		NoLicense = 2,
		WrongGuid = 3,
		LicenseExpired = 4,
		NoSlots = 5,
		Error = -1,
		NetworkError = -2
	}
}
