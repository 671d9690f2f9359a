/*
 * Stores this host list as the selected policy's black list, then commits.
 */
namespace Fence.Engine.Entities
{
	public class BlackHostList : HostList
	{
		public override void Commit()
		{
			Modules.AppData.GetFilter().CommitBlackList(Modules.AppData.SelectedPolicy.Id, this);
			base.Commit();
		}
	}
}
