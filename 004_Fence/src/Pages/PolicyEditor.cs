using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно профиля: without a bound profile it makes a new one (a copy of the selected profile,
    /// which AppData.AddPolicy takes as the base) and raises PolicyCreated; with BindPolicy it
    /// renames the profile and raises PolicyChanged. The callers store the profile.
    /// </summary>
    public partial class PolicyEditor : FenceForm
    {
        private Policy _policy;

        /// <summary>
        /// Созданный или измененный профиль
        /// </summary>
        public Policy Policy
        {
            get { return _policy; }
        }

        /// <summary>
        /// Создан новый профиль
        /// </summary>
        public event EventHandler PolicyCreated;

        /// <summary>
        /// Профиль изменен
        /// </summary>
        public event EventHandler PolicyChanged;

        /// <summary>
        /// Конструктор
        /// </summary>
        public PolicyEditor()
        {
            InitializeComponent();

            lBase.Text = String.Format(lBase.Text, AppData.SelectedPolicy.OriginalName);
        }

        /// <summary>
        /// Switches the form to renaming the given profile.
        /// </summary>
        public void BindPolicy(Policy policy)
        {
            _policy = policy;

            Text = "Изменение профиля";
            tName.Text = policy.OriginalName;
            lBase.Visible = false;
            bOK.Text = "Сохранить";
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            string name = tName.Text.Trim();
            if (name.Length == 0)
            {
                MessageForm.Show("Укажите название профиля.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                return;
            }

            if (_policy == null)
            {
                _policy = new Policy(Guid.NewGuid(), name, false);
                if (PolicyCreated != null)
                    PolicyCreated(this, EventArgs.Empty);
            }
            else
            {
                _policy.Name = name;
                if (PolicyChanged != null)
                    PolicyChanged(this, EventArgs.Empty);
            }

            DialogResult = DialogResult.OK;
        }
    }
}
