using System.Windows.Forms;

namespace Fence.Controls
{
    /// <summary>
    /// The panel placed on the tabs (SettingsTab, JournalTab); the tabs set only its colour.
    /// </summary>
    public class ControlPanel : UserControl
    {
    }
}
