namespace Fence.Engine.Entities
{
	/// <summary>
	/// For how long a blocked address is let through.
	/// </summary>
	public enum UnblockUrlPeriod
	{
		OneTime,
		M1,
		M30,
		H1,
		Forever
	}
}
