using System;
using System.Windows.Forms;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using Fence.Pages;
using Fence.Properties;

namespace Fence.Controls
{
    /// <summary>
    /// User groups (AppData.Groups): creating, renaming and deleting a group, its users taken
    /// from the account providers, and the group's policy, which is the selected policy given to
    /// it. Edits mark the user policies changed; App.Block saves them with SaveUserPolicies.
    /// </summary>
    public partial class UsersTab : UserControl
    {
        /// <summary>
        /// While true, selection handlers return early.
        /// </summary>
        private bool _isUpdate;

        /// <summary>
        /// Set when the caches were cleared while the tab was not shown; the tab reloads when it is
        /// shown again.
        /// </summary>
        private bool _isRefreshRequired;

        public UsersTab()
        {
            InitializeComponent();

            // The cache handlers call Invoke, which needs a window handle.
            HandleCreated += UsersTab_HandleCreated;
        }

        /// <summary>
        /// The group of the selected row, or null.
        /// </summary>
        private GroupInfo SelectedGroup
        {
            get { return gvGroups.SelectedRows.Count > 0 ? (GroupInfo)gvGroups.SelectedRows[0].Tag : null; }
        }

        private void UsersTab_HandleCreated(object sender, EventArgs e)
        {
            AppData.UserPoliciesCacheCleared += AppData_CacheCleared;
            AppData.PolicyCacheCleared += AppData_CacheCleared;
        }

        private void UsersTab_Load(object sender, EventArgs e)
        {
            _isUpdate = true;
            foreach (ProviderBase provider in AppData.Providers)
            {
                cbProviders.Items.Add(provider);
            }
            _isUpdate = false;

            // Selecting the first provider fills its accounts.
            if (cbProviders.Items.Count > 0)
            {
                cbProviders.SelectedIndex = 0;
            }

            BindData(null);
        }

        private void UsersTab_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null && _isRefreshRequired)
            {
                BindData(null);
            }
        }

        private void AppData_CacheCleared(object sender, EventArgs e)
        {
            // Raised on any thread (the synchronizer's too). A tab that is not shown only notes it.
            Invoke(new Action(() =>
            {
                if (Parent != null)
                {
                    BindData(SelectedGroup);
                }
                else
                {
                    _isRefreshRequired = true;
                }
            }));
        }

        /// <summary>
        /// Fills the groups, deleted ones left out, and selects the given group when it is there.
        /// </summary>
        private void BindData(GroupInfo selected)
        {
            _isRefreshRequired = false;
            _isUpdate = true;

            gvGroups.Rows.Clear();
            foreach (GroupInfo group in AppData.Groups)
            {
                if (group.Status == DbObjectEditStatus.Deleted)
                {
                    continue;
                }

                int index = gvGroups.Rows.Add(group.Name, group.CurrentPolicy == null ? string.Empty : group.CurrentPolicy.Name);
                gvGroups.Rows[index].Tag = group;
            }

            gvGroups.ClearSelection();
            foreach (DataGridViewRow row in gvGroups.Rows)
            {
                if (row.Tag == selected)
                {
                    row.Selected = true;
                }
            }

            lPolicy.Values.Text = string.Format("Выбранный профиль: {0}", AppData.SelectedPolicy.Name);

            _isUpdate = false;

            ShowGroup();
        }

        /// <summary>
        /// Shows the selected group's name and users.
        /// </summary>
        private void ShowGroup()
        {
            GroupInfo group = SelectedGroup;

            tbGroup.Text = group == null ? string.Empty : group.Name;
            gvUsers.Rows.Clear();
            if (group != null)
            {
                foreach (UserInfo user in group.Users)
                {
                    int index = gvUsers.Rows.Add(user.DisplayName);
                    gvUsers.Rows[index].Tag = user;
                }
            }

            bRename.Enabled = bDelete.Enabled = bSetPolicy.Enabled = bAddUser.Enabled = bRemoveUser.Enabled = group != null;
        }

        /// <summary>
        /// A group that the filter already has is saved as changed; a new one stays new.
        /// </summary>
        private static void MarkChanged(GroupInfo group)
        {
            if (group.Status == DbObjectEditStatus.None)
            {
                group.Status = DbObjectEditStatus.Changed;
            }

            AppData.UserPoliciesChanged = true;
        }

        private void gvGroups_SelectionChanged(object sender, EventArgs e)
        {
            if (!_isUpdate)
            {
                ShowGroup();
            }
        }

        private void bCreate_Click(object sender, EventArgs e)
        {
            string name = tbGroup.Text.Trim();
            if (name.Length == 0)
            {
                return;
            }

            // As AppData.AddGroupForCurrentUser does: the new group gets the selected policy.
            GroupInfo group = new GroupInfo(name);
            group.CurrentPolicy = AppData.SelectedPolicy;
            AppData.Groups.Add(group);
            AppData.UserPoliciesChanged = true;

            BindData(group);
        }

        private void bRename_Click(object sender, EventArgs e)
        {
            GroupInfo group = SelectedGroup;
            string name = tbGroup.Text.Trim();
            if (group == null || name.Length == 0 || name == group.Name)
            {
                return;
            }

            group.Name = name;
            MarkChanged(group);

            BindData(group);
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            GroupInfo group = SelectedGroup;
            if (group == null)
            {
                return;
            }

            if (MessageForm.Show(string.Format("Удалить группу «{0}»?", group.Name), Resources.S200006, MessageFormIcon.Question, MessageFormButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // A group the filter does not have yet is only dropped; any other is deleted on save.
            if (group.Status == DbObjectEditStatus.New)
            {
                AppData.Groups.Remove(group);
            }
            else
            {
                group.Status = DbObjectEditStatus.Deleted;
            }
            AppData.UserPoliciesChanged = true;

            BindData(null);
        }

        private void bSetPolicy_Click(object sender, EventArgs e)
        {
            GroupInfo group = SelectedGroup;
            if (group == null)
            {
                return;
            }

            AppData.SetSelectedPolicyForGroup(group);

            BindData(group);
        }

        private void cbProviders_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            cbAccounts.Items.Clear();

            ProviderBase provider = cbProviders.SelectedItem as ProviderBase;
            if (provider == null)
            {
                return;
            }

            ReadOnlyAccountCollection accounts;
            try
            {
                accounts = provider.GetAccounts();
            }
            catch (Exception ex)
            {
                MessageForm.Show(ex.Message, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
                return;
            }

            foreach (PrincipalBase account in accounts)
            {
                cbAccounts.Items.Add(account);
            }
        }

        private void bAddUser_Click(object sender, EventArgs e)
        {
            GroupInfo group = SelectedGroup;
            UserInfo user = cbAccounts.SelectedItem as UserInfo;
            if (group == null || user == null || group.Users.Contains(user))
            {
                return;
            }

            group.Users.Add(user);
            MarkChanged(group);

            ShowGroup();
        }

        private void bRemoveUser_Click(object sender, EventArgs e)
        {
            GroupInfo group = SelectedGroup;
            if (group == null || gvUsers.SelectedRows.Count == 0)
            {
                return;
            }

            group.Users.Remove((UserInfo)gvUsers.SelectedRows[0].Tag);
            MarkChanged(group);

            ShowGroup();
        }
    }
}
