namespace Fence.Engine.Modules
{
	/// <summary>
	/// Result of ActivateCard; the numbers are the server codes.
	/// </summary>
	public enum ActivationRequestResult
	{
		Done = 0,
		WrongNumberPassword = 1,
		CardAlreadyActivated = 2,
		DeletedGuid = 3,
		WrongGuid = 4,
		AnonymousGuid = 5,
		CardForAnotherProductType = 6,
		CardExpired = 7,
		OccupiedGuid = 8,
		Error = -1,
		NetworkError = -2
	}
}
