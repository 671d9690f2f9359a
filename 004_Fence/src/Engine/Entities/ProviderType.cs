namespace Fence.Engine.Entities
{
	/// <summary>
	/// Source of the accounts of a users provider.
	/// </summary>
	public enum ProviderType
	{
		LocalAccounts,
		DomainAccounts
	}
}
