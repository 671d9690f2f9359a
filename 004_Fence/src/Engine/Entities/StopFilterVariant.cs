namespace Fence.Engine.Entities
{
	/// <summary>
	/// How the filter is stopped; None means the stop dialog was cancelled.
	/// </summary>
	public enum StopFilterVariant
	{
		None,
		Stop,
		M30,
		H1,
		Shutdown
	}
}
