/*
 * A switch item that keeps its checked state in AppData.AllowPostQuery instead of the inherited
 * _isChecked, with inverted meaning: checked means posting is not allowed. Check, CheckWithKids,
 * State and IsChecked all read or write that flag, and SwitchChanged uses AppData's change
 * tracking instead of the base snapshot.
 */
using Fence.Engine.Modules;
using Fence.Properties;

namespace Fence.Engine.Entities
{
    class PostQueryItemInfo : SwitchItemInfo
    {
        public PostQueryItemInfo(SwitchItemInfo parent)
            : base(-1, Resources.S100220, Resources.S100221, parent) { }

        public override object Clone(SwitchItemInfo parent)
        {
            return new PostQueryItemInfo(parent);
        }

        public override void Check(bool Checked)
        {
            // Checking stores false: Check(true) disallows posting, Check(false) allows it.
            AppData.AllowPostQuery = !Checked;
        }

        public override void CheckWithKids(bool Checked)
        {
            // The item has no kids, so this does the same as Check.
            AppData.AllowPostQuery = !Checked;
        }

        public override bool SwitchChanged
        {
            get
            {
                return AppData.IsAllowPostQueryOptionChanged;
            }
        }

        public override SwitchState State
        {
            get
            {
                if (AppData.AllowPostQuery)
                {
                    // Reports On exactly when posting is disallowed, matching IsChecked.
                    return SwitchState.Off;
                }
                return SwitchState.On;
            }
        }

        public override bool IsChecked
        {
            get { return !AppData.AllowPostQuery; }
        }
    }
}
