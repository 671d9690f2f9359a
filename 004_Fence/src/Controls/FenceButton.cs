using ComponentFactory.Krypton.Toolkit;

namespace Fence.Controls
{
    /// <summary>
    /// The program's button: a Krypton button (an IButtonControl, so it can be a form's
    /// AcceptButton or CancelButton) whose look the forms set.
    /// </summary>
    public class FenceButton : KryptonButton
    {
    }
}
