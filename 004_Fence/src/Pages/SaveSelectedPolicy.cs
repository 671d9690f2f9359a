using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно сохранения выбранного профиля: asked when the window is hidden while the profile
    /// chosen in the settings is not the current one. Yes keeps the choice (App.Block saves it), No
    /// brings the current profile back.
    /// </summary>
    public partial class SaveSelectedPolicy : FenceForm
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SaveSelectedPolicy()
        {
            InitializeComponent();

            lText.Text = String.Format(lText.Text, AppData.SelectedPolicy.OriginalName, AppData.CurrentPolicy.OriginalName);
        }
    }
}
