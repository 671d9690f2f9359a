namespace Fence.Engine.Entities
{
	/// <summary>
	/// State of the client update. LocalDB stores it as an int, so the numbers must not change.
	/// </summary>
	public enum UpdateState
	{
		None = 0,
		Confirmation = 1,
		Downloading = 2,
		Downloaded = 3,
		Cancelled = 4,
		Error = 5,
		DownloadError = 6,
		NotFound = 7
	}
}
