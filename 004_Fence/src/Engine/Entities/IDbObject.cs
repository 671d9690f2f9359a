namespace Fence.Engine.Entities
{
	/// <summary>
	/// An object that keeps a backup of its state and is saved to the filter on Commit.
	/// </summary>
	public interface IDbObject
	{
		int Id { get; set; }

		DbObjectEditStatus Status { get; set; }

		void Backup();

		void Commit();

		void Rollback();
	}
}
