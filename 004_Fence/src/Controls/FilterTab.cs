using System;
using System.Windows.Forms;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Controls
{
    /// <summary>
    /// Filter page of the selected policy: the category trees of AppData (one SwitchItem row per
    /// root, whose link opens the root in a SwitchSet), the filter time table, the dynamic
    /// filtration level, the block of uncategorized resources and POST queries. Each change goes
    /// into AppData and marks the selected policy changed; App.Block saves it with the rest.
    /// </summary>
    public partial class FilterTab : UserControl
    {
        /// <summary>
        /// While true, change handlers return early, so that filling the controls neither writes
        /// values back nor marks the policy changed.
        /// </summary>
        private bool _isUpdate;

        /// <summary>
        /// Set when the policy cache was cleared while the tab was not shown; the tab reloads when
        /// it is shown again.
        /// </summary>
        private bool _isRefreshRequired;

        public FilterTab()
        {
            InitializeComponent();

            // The cache handler calls Invoke, which needs a window handle.
            HandleCreated += FilterTab_HandleCreated;
        }

        /// <summary>
        /// The roots that SaveSelectedPolicyChanges saves, in its order. Social networks, dating,
        /// messengers, chats, forums, POST queries and mail sites are kids of MessagingRoot.
        /// </summary>
        private static SwitchItemInfo[] GetRoots()
        {
            return new SwitchItemInfo[]
            {
                AppData.IllegalRoot,
                AppData.MessagingRoot,
                AppData.SwearRoot,
                AppData.AlbanianRoot,
                AppData.CasinoRoot,
                AppData.GamesRoot,
                AppData.DownloadFilesRoot,
                AppData.NonEducationalRoot,
                AppData.OtherRoot,
                AppData.RosReestrRoot,
                AppData.FederalRoot
            };
        }

        private void FilterTab_HandleCreated(object sender, EventArgs e)
        {
            AppData.PolicyCacheCleared += AppData_PolicyCacheCleared;
        }

        private void FilterTab_Load(object sender, EventArgs e)
        {
            BindData();
        }

        private void FilterTab_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null && _isRefreshRequired)
            {
                BindData();
            }
        }

        private void AppData_PolicyCacheCleared(object sender, EventArgs e)
        {
            // Raised on any thread (the synchronizer's too). A tab that is not shown only notes it.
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

        /// <summary>
        /// Fills every view from the selected policy.
        /// </summary>
        private void BindData()
        {
            _isRefreshRequired = false;
            _isUpdate = true;

            DrawCategories();

            sttSimple.FillTable(AppData.FilterTimeTable.GetSimpleTimeTable());
            fttFull.FillTimeTable(AppData.FilterTimeTable.GetDetailTimeTable());

            // A level outside the list selects nothing.
            cbDynamicLevel.SelectedIndex = AppData.DynamicFiltrationLevel < cbDynamicLevel.Items.Count ? AppData.DynamicFiltrationLevel : -1;
            fsBlockUncategorized.State = AppData.BlockUncategorizedResources ? SwitchState.On : SwitchState.Off;
            fsAllowPostQuery.State = AppData.AllowPostQuery ? SwitchState.On : SwitchState.Off;

            _isUpdate = false;
        }

        /// <summary>
        /// One row per root, the columns lined up as SwitchSet lines up its rows.
        /// </summary>
        private void DrawCategories()
        {
            pCategories.SuspendLayout();
            pCategories.Controls.Clear();

            int top = 0, maxTypeWidth = 0, maxDescrWidth = 0;
            foreach (SwitchItemInfo root in GetRoots())
            {
                SwitchItem row = new SwitchItem(root);
                row.Top = top;
                row.SetupLinkClicked += row_SetupLinkClicked;

                // The row turns its item on or off itself; the tab marks the policy changed.
                foreach (Control control in row.Controls)
                {
                    FenceSwitch fs = control as FenceSwitch;
                    if (fs != null)
                    {
                        fs.CheckedChanged += row_CheckedChanged;
                    }
                }

                maxTypeWidth = Math.Max(maxTypeWidth, row.TypeWidth);
                maxDescrWidth = Math.Max(maxDescrWidth, row.DescrWidth);
                pCategories.Controls.Add(row);
                top += row.Height;
            }

            foreach (SwitchItem row in pCategories.Controls)
            {
                row.DescrLeft = row.TypeLeft + maxTypeWidth + 10;
                row.LinkLeft = row.DescrLeft + maxDescrWidth + 10;
            }

            pCategories.ResumeLayout();
        }

        private void cs_CheckedButtonChanged(object sender, EventArgs e)
        {
            pCategories.Visible = cs.CheckedButton == cbCategories;
            pSchedule.Visible = cs.CheckedButton == cbSchedule;

            // POST queries are also a kid of MessagingRoot, so each view is drawn again from the
            // current state whenever it is shown.
            if (pCategories.Visible)
            {
                DrawCategories();
            }
            else
            {
                _isUpdate = true;
                fsAllowPostQuery.State = AppData.AllowPostQuery ? SwitchState.On : SwitchState.Off;
                _isUpdate = false;
            }
        }

        private void row_CheckedChanged(object sender, EventArgs e)
        {
            AppData.SelectedPolicyChanged = true;
        }

        private void row_SetupLinkClicked(object sender, EventArgs e)
        {
            // The SwitchSet has marked the policy changed if its changes were taken; the root's
            // state follows its kids, so the rows are drawn again.
            DrawCategories();
        }

        private void sttSimple_TimeTableChanged(object sender, TimeTableEventArgs e)
        {
            // An hour of the simple table is that hour on all seven days.
            foreach (TimeTableCellInfo cell in e.Cells)
            {
                AppData.FilterTimeTable.SetSimpleCell(cell);
            }

            fttFull.FillTimeTable(AppData.FilterTimeTable.GetDetailTimeTable());
            AppData.SelectedPolicyChanged = true;
        }

        private void fttFull_OnTimeTableChanged(object sender, TimeTableEventArgs e)
        {
            foreach (TimeTableCellInfo cell in e.Cells)
            {
                AppData.FilterTimeTable.SetDetailedCell(cell);
            }

            sttSimple.FillTable(AppData.FilterTimeTable.GetSimpleTimeTable());
            AppData.SelectedPolicyChanged = true;
        }

        private void cbDynamicLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isUpdate || cbDynamicLevel.SelectedIndex < 0)
            {
                return;
            }

            if (AppData.DynamicFiltrationLevel != cbDynamicLevel.SelectedIndex)
            {
                AppData.DynamicFiltrationLevel = cbDynamicLevel.SelectedIndex;
                if (AppData.IsDynamicFiltrationLevelChanged)
                {
                    AppData.SelectedPolicyChanged = true;
                }
            }
        }

        private void fsBlockUncategorized_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            AppData.BlockUncategorizedResources = fsBlockUncategorized.State == SwitchState.On;
            if (AppData.IsBlockUncategorizedResourcesOptionChanged)
            {
                AppData.SelectedPolicyChanged = true;
            }
        }

        private void fsAllowPostQuery_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            AppData.AllowPostQuery = fsAllowPostQuery.State == SwitchState.On;
            if (AppData.IsAllowPostQueryOptionChanged)
            {
                AppData.SelectedPolicyChanged = true;
            }
        }
    }
}
