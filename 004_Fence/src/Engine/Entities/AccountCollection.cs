namespace Fence.Engine.Entities
{
	/// <summary>
	/// Коллекция учетных записей
	/// </summary>
	public class AccountCollection : System.Collections.ObjectModel.Collection<PrincipalBase>
	{
	}
}
