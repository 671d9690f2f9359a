namespace Fence.Engine.Entities
{
	/// <summary>
	/// Action sent to the server for a profile (profile/@action, as an int). None is the state of
	/// an unchanged profile.
	/// </summary>
	public enum SynchPolicyState
	{
		None = 0,
		New = 1,
		Changed = 2,
		Deleted = 3
	}
}
