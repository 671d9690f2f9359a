namespace Fence.Engine.Entities
{
	/// <summary>
	/// Journal periods, in the order of the period list in the journal tab.
	/// </summary>
	public enum JournalPeriods
	{
		Today,
		Yesterday,
		CurrentWeek,
		LastWeek,
		CurrentMonth,
		LastMonth
	}
}
