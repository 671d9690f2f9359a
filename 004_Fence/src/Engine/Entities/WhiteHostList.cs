/*
 * A host list whose Commit hands itself to the filter's CommitWhiteList under the selected policy
 * id before running the base Commit.
 */
using Fence.Engine.Modules;
using System.Runtime.CompilerServices;

namespace Fence.Engine.Entities
{
    public class WhiteHostList : HostList
    {

        public override void Commit()
        {
            AppData.GetFilter().CommitWhiteList(AppData.SelectedPolicy.Id, this);
            base.Commit();
        }
    }
}
