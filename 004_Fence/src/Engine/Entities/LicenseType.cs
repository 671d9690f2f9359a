namespace Fence.Engine.Entities
{
	/// <summary>
	/// Licence type as the server sends it (license/@licenseType, an int).
	/// </summary>
	public enum LicenseType
	{
	}
}
