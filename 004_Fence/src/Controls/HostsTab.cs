using System;
using System.Windows.Forms;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using Fence.Pages;
using Fence.Properties;

namespace Fence.Controls
{
    /// <summary>
    /// Black and white lists of the selected policy (AppData.BlackList / WhiteList): adding a
    /// site, for good or until a given time, removing it, and the export and import of both lists
    /// to a file. List edits mark the lists and the policy changed; App.Block commits them.
    /// </summary>
    public partial class HostsTab : UserControl
    {
        /// <summary>
        /// Set when the lists were reloaded while the tab was not shown; the grids are filled
        /// again when it is shown.
        /// </summary>
        private bool _isRefreshRequired;

        public HostsTab()
        {
            InitializeComponent();

            dtpToDate.Value = DateTime.Now.AddHours(1);

            // The cache handlers call Invoke, which needs a window handle.
            HandleCreated += HostsTab_HandleCreated;
        }

        private void HostsTab_HandleCreated(object sender, EventArgs e)
        {
            AppData.PolicyCacheCleared += AppData_ListsCleared;
            AppData.BlackAndWhiteListsCleared += AppData_ListsCleared;
        }

        private void HostsTab_Load(object sender, EventArgs e)
        {
            BindData();
        }

        private void HostsTab_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null && _isRefreshRequired)
            {
                BindData();
            }
        }

        private void AppData_ListsCleared(object sender, EventArgs e)
        {
            // Raised on any thread (the watcher of removed sites too).
            Invoke(new Action(() =>
            {
                if (Parent != null)
                {
                    BindData();
                }
                else
                {
                    _isRefreshRequired = true;
                }
            }));
        }

        private void BindData()
        {
            _isRefreshRequired = false;
            FillGrid(gvBlack, AppData.BlackList);
            FillGrid(gvWhite, AppData.WhiteList);
        }

        /// <summary>
        /// One row per site; the row's Tag is the list item.
        /// </summary>
        private static void FillGrid(DataGridView grid, HostList list)
        {
            grid.Rows.Clear();
            foreach (HostListItem item in list.AllHosts)
            {
                int index = grid.Rows.Add(item.Host, FormatDate(item.FromDate), FormatDate(item.ToDate));
                grid.Rows[index].Tag = item;
            }
        }

        /// <summary>
        /// DateTime.MinValue is "no time set" and is shown empty.
        /// </summary>
        private static string FormatDate(DateTime date)
        {
            return date == DateTime.MinValue ? string.Empty : date.ToString("g");
        }

        /// <summary>
        /// The host of what was typed: "http://www.site.ru/page" gives "www.site.ru".
        /// </summary>
        private static string GetHost(string text)
        {
            string host = text.Trim().ToLower();

            int scheme = host.IndexOf("://");
            if (scheme >= 0)
            {
                host = host.Substring(scheme + 3);
            }

            int path = host.IndexOf('/');
            if (path >= 0)
            {
                host = host.Substring(0, path);
            }

            return host;
        }

        /// <summary>
        /// Adds the typed site to one list. A site that is on the other list moves, as the
        /// journal moves it; a site already on this list only gets the warning.
        /// </summary>
        private void AddHost(HostList list, HostList otherList, string existsMessage)
        {
            if (AppData.SelectedPolicy.ReadOnly)
            {
                App.MainForm.ProfileReadOnlyNotification();
                return;
            }

            string host = GetHost(tbHost.Text);
            if (host.Length == 0)
            {
                return;
            }

            if (list.HostExist(host))
            {
                MessageForm.Show(string.Format(existsMessage, host), Resources.S200002, MessageFormIcon.Warning);
                return;
            }

            otherList.RemoveHost(host);
            list.AddHost(host);

            // AddHost appends the item; a limited one is in force from now until the chosen time.
            if (cbLimited.Checked)
            {
                HostListItem item = list.AllHosts[list.AllHosts.Count - 1];
                item.FromDate = DateTime.Now;
                item.ToDate = dtpToDate.Value;
            }

            list.Status = DbObjectEditStatus.Changed;
            otherList.Status = DbObjectEditStatus.Changed;
            AppData.SelectedPolicyChanged = true;

            tbHost.Text = string.Empty;
            BindData();
        }

        /// <summary>
        /// Removes the site of the grid's selected row from its list.
        /// </summary>
        private void RemoveHost(DataGridView grid, HostList list)
        {
            if (grid.SelectedRows.Count == 0)
            {
                return;
            }

            if (AppData.SelectedPolicy.ReadOnly)
            {
                App.MainForm.ProfileReadOnlyNotification();
                return;
            }

            list.RemoveHost(((HostListItem)grid.SelectedRows[0].Tag).Host);
            list.Status = DbObjectEditStatus.Changed;
            AppData.SelectedPolicyChanged = true;

            BindData();
        }

        private void bAddBlack_Click(object sender, EventArgs e)
        {
            AddHost(AppData.BlackList, AppData.WhiteList, Resources.S200604);
        }

        private void bAddWhite_Click(object sender, EventArgs e)
        {
            AddHost(AppData.WhiteList, AppData.BlackList, Resources.S200602);
        }

        private void bRemoveBlack_Click(object sender, EventArgs e)
        {
            RemoveHost(gvBlack, AppData.BlackList);
        }

        private void bRemoveWhite_Click(object sender, EventArgs e)
        {
            RemoveHost(gvWhite, AppData.WhiteList);
        }

        private void cbLimited_CheckedChanged(object sender, EventArgs e)
        {
            dtpToDate.Enabled = cbLimited.Checked;
        }

        private void bExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Все файлы (*.*)|*.*";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The file is written from the filter's lists, so edits made here go to the
                // filter first, as App.Block would commit them.
                AppData.WhiteList.Commit();
                AppData.BlackList.Commit();

                AppData.ExportListsToFile(dialog.FileName);
            }
        }

        private void bImport_Click(object sender, EventArgs e)
        {
            if (AppData.SelectedPolicy.ReadOnly)
            {
                App.MainForm.ProfileReadOnlyNotification();
                return;
            }

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Все файлы (*.*)|*.*";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The file's lists replace the policy's lists in the filter; the cached lists are
                // read again, which raises BlackAndWhiteListsCleared and refills the grids.
                AppData.ImportListsFromFile(dialog.FileName);
                AppData.ClearBlackAndWhiteLists();
            }
        }
    }
}
