/*
 * Lets the user choose the current policy from AppData.Policies in a combo box, and opens an
 * editor to create a new policy. The list comes through a BindingSource that BindPolicies sets up,
 * so BindPolicies must run before the box shows anything. Switching policies and creating one both
 * first offer to save unsaved changes of the selected policy. If that save throws
 * LocalDBUnauthorizedAccessException, the action is abandoned. After a switch or an addition the
 * policy cache in AppData is cleared.
 */
using System;
using System.Windows.Forms;
using Fence.Engine;
using Fence.Engine.Modules;
using Fence.Engine.Entities;
using Fence.Pages;
using Fence.Properties;

namespace Fence.Controls
{
    public partial class PolicySelector : UserControl
    {
        /// <summary>
        /// One binding source is kept for the control's lifetime, so later BindPolicies calls
        /// refresh it instead of replacing the combo box's data source.
        /// </summary>
        private readonly BindingSource _bs = new BindingSource();

        public PolicySelector()
        {
            InitializeComponent();
        }

        public void BindPolicies()
        {
            // Mono's ComboBox raises SelectedIndexChanged with the previous item while it is rebound
            // and shows nothing after a reset: the handler stays out of the rebinding, and the
            // selected policy is shown at its end.
            cbPolicies.SelectedIndexChanged -= cbPolicies_SelectedIndexChanged;
            _bs.DataSource = AppData.Policies;
            _bs.Position = AppData.Policies.IndexOf(AppData.SelectedPolicy);

            // Only the first call attaches the source. Later calls reset its bindings so that
            // added or removed policies appear in the list.
            if (cbPolicies.DataSource != _bs)
                cbPolicies.DataSource = _bs;
            else _bs.ResetBindings(false);
            cbPolicies.SelectedItem = AppData.SelectedPolicy;
            cbPolicies.SelectedIndexChanged += cbPolicies_SelectedIndexChanged;

        }

        private void cbPolicies_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the policy Id, because ValueMember is "Id", so choosing the policy
            // already selected does nothing.
            if (AppData.SelectedPolicy.Id != (Guid)cbPolicies.SelectedValue)
            {
                // The prompt appears only for an editable policy with unsaved changes. Answering
                // No skips the save and still switches, dropping those changes from the switch.
                if (AppData.SelectedPolicyChanged
                    && !AppData.SelectedPolicy.ReadOnly
                    && MessageForm.Show(string.Format(Properties.Resources.S600001, AppData.SelectedPolicy.OriginalName), Properties.Resources.S200006, MessageFormIcon.Question, MessageFormButtons.YesNo) == DialogResult.Yes)
                try
                {
                    AppData.SaveSelectedPolicyChanges();
                }
                catch (LocalDBUnauthorizedAccessException)
                {
                    // A failed save cancels the switch, so SelectedPolicy keeps the previous
                    // policy, and the box shows it again.
                    cbPolicies.SelectedItem = AppData.SelectedPolicy;
                    return;
                }

                // The new selection is stored before the cache is cleared, so the cleared cache
                // belongs to the new policy.
                AppData.SelectedPolicy = (Policy)cbPolicies.SelectedItem;

                AppData.ClearPolicyCache();
            }
        }

        private void lCreatePolicy_LinkClicked(object sender, EventArgs e)
        {
            // This is the same save prompt as in the selection handler. A failed save stops the
            // editor from opening.
            if (!AppData.SelectedPolicy.ReadOnly
                && AppData.SelectedPolicyChanged
                && MessageForm.Show(string.Format(Properties.Resources.S600001, AppData.SelectedPolicy.OriginalName), Properties.Resources.S200006, MessageFormIcon.Question, MessageFormButtons.YesNo) == DialogResult.Yes)
                try
                {
                    AppData.SaveSelectedPolicyChanges();
                }
                catch (LocalDBUnauthorizedAccessException)
                {
                    return;
                }

            using (var form = new PolicyEditor())
            {
                // The policy is added only if the editor raises PolicyCreated. Closing it without
                // creating leaves AppData unchanged.
                form.PolicyCreated += (o, args) =>
                                          {
                                              AppData.AddPolicy(form.Policy);
                                              AppData.ClearPolicyCache();
                                          };
                form.ShowDialog();
            }
        }
    }
}
