namespace Fence.Engine.Entities
{
	/// <summary>
	/// Edit state of an object that is saved to the filter.
	/// </summary>
	public enum DbObjectEditStatus
	{
		None,
		New,
		Changed,
		Deleted
	}
}
