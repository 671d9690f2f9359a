using System;
using System.Windows.Forms;
using FilteringCLI;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Controls
{
    /// <summary>
    /// System constraints of the selected policy: the system tools switches (the kids of
    /// AppData.SystemToolsRoot), the controlled applications and the devices of the policy. The
    /// lists are read back through FilterClass; App.Block saves the switches and the devices
    /// through FilterClass.PutSystemTools (drarovia_s.exe) and the applications through
    /// PutProcesses.
    /// </summary>
    public partial class SystemConstraintsTab : UserControl
    {
        /// <summary>
        /// Names of DevicesAccess values, by value.
        /// </summary>
        private static readonly string[] AccessNames = { "Разрешён", "Только чтение", "Запрещён" };

        /// <summary>
        /// Set when the policy cache was cleared while the tab was not shown; the tab reloads when
        /// it is shown again.
        /// </summary>
        private bool _isRefreshRequired;

        public SystemConstraintsTab()
        {
            InitializeComponent();

            cbAccess.Items.AddRange(AccessNames);
            cbAccess.SelectedIndex = (int)DevicesAccess.Denied;

            // The cache handler calls Invoke, which needs a window handle.
            HandleCreated += SystemConstraintsTab_HandleCreated;
        }

        private void SystemConstraintsTab_HandleCreated(object sender, EventArgs e)
        {
            AppData.PolicyCacheCleared += AppData_PolicyCacheCleared;
        }

        private void SystemConstraintsTab_Load(object sender, EventArgs e)
        {
            BindData();
        }

        private void SystemConstraintsTab_ParentChanged(object sender, EventArgs e)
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
        /// Reads the policy's applications and devices back from the filter, dropping edits that
        /// were not saved, and fills the tab.
        /// </summary>
        private void BindData()
        {
            _isRefreshRequired = false;

            Policy policy = AppData.SelectedPolicy;
            policy.Processes = AppData.GetFilter().GetProcesses(policy.Id);
            policy.Devices = AppData.GetFilter().GetDevices(policy.Id);
            AppData.IsControlledProcessesListChanged = false;
            AppData.IsControlledDevicesListChanged = false;

            DrawTools();
            FillProcesses();
            FillDevices();
        }

        /// <summary>
        /// One SwitchItem row per system tool; the tools have no title, only a description.
        /// </summary>
        private void DrawTools()
        {
            pTools.SuspendLayout();
            pTools.Controls.Clear();

            int top = 0;
            foreach (SwitchItemInfo tool in AppData.SystemToolsRoot.Kids)
            {
                SwitchItem row = new SwitchItem(tool);
                row.Top = top;

                // The row turns its item on or off itself; the tab marks the policy changed.
                foreach (Control control in row.Controls)
                {
                    FenceSwitch fs = control as FenceSwitch;
                    if (fs != null)
                    {
                        fs.CheckedChanged += row_CheckedChanged;
                    }
                }

                pTools.Controls.Add(row);
                top += row.Height;
            }

            pTools.ResumeLayout();
        }

        private void FillProcesses()
        {
            gvProcesses.Rows.Clear();
            foreach (LIST_PROCESSES process in AppData.SelectedPolicy.Processes)
            {
                gvProcesses.Rows.Add(process.m_name);
            }
        }

        private void FillDevices()
        {
            gvDevices.Rows.Clear();
            foreach (LIST_DEVICES device in AppData.SelectedPolicy.Devices)
            {
                gvDevices.Rows.Add(device.m_name, AccessNames[(int)device.m_access]);
            }
        }

        private void row_CheckedChanged(object sender, EventArgs e)
        {
            AppData.SelectedPolicyChanged = true;
        }

        private void bAddProcess_Click(object sender, EventArgs e)
        {
            string name = tbProcess.Text.Trim();
            if (name.Length == 0)
            {
                return;
            }

            if (AppData.SelectedPolicy.ReadOnly)
            {
                App.MainForm.ProfileReadOnlyNotification();
                return;
            }

            if (!AppData.SelectedPolicy.Processes.Exists(p => string.Equals(p.m_name, name, StringComparison.OrdinalIgnoreCase)))
            {
                LIST_PROCESSES process = new LIST_PROCESSES();
                process.m_name = name;
                AppData.SelectedPolicy.Processes.Add(process);
                AppData.IsControlledProcessesListChanged = true;
                AppData.SelectedPolicyChanged = true;
            }

            tbProcess.Text = string.Empty;
            FillProcesses();
        }

        private void bRemoveProcess_Click(object sender, EventArgs e)
        {
            if (gvProcesses.SelectedRows.Count == 0)
            {
                return;
            }

            if (AppData.SelectedPolicy.ReadOnly)
            {
                App.MainForm.ProfileReadOnlyNotification();
                return;
            }

            // The rows are in the order of the list.
            AppData.SelectedPolicy.Processes.RemoveAt(gvProcesses.SelectedRows[0].Index);
            AppData.IsControlledProcessesListChanged = true;
            AppData.SelectedPolicyChanged = true;

            FillProcesses();
        }

        /// <summary>
        /// Adds the device with the chosen access; a device already in the list gets that access.
        /// </summary>
        private void bAddDevice_Click(object sender, EventArgs e)
        {
            string name = tbDevice.Text.Trim();
            if (name.Length == 0)
            {
                return;
            }

            if (AppData.SelectedPolicy.ReadOnly)
            {
                App.MainForm.ProfileReadOnlyNotification();
                return;
            }

            LIST_DEVICES device = new LIST_DEVICES();
            device.m_name = name;
            device.m_access = (DevicesAccess)cbAccess.SelectedIndex;

            int index = AppData.SelectedPolicy.Devices.FindIndex(d => string.Equals(d.m_name, name, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                AppData.SelectedPolicy.Devices[index] = device;
            }
            else
            {
                AppData.SelectedPolicy.Devices.Add(device);
            }
            AppData.IsControlledDevicesListChanged = true;
            AppData.SelectedPolicyChanged = true;

            tbDevice.Text = string.Empty;
            FillDevices();
        }

        private void bRemoveDevice_Click(object sender, EventArgs e)
        {
            if (gvDevices.SelectedRows.Count == 0)
            {
                return;
            }

            if (AppData.SelectedPolicy.ReadOnly)
            {
                App.MainForm.ProfileReadOnlyNotification();
                return;
            }

            AppData.SelectedPolicy.Devices.RemoveAt(gvDevices.SelectedRows[0].Index);
            AppData.IsControlledDevicesListChanged = true;
            AppData.SelectedPolicyChanged = true;

            FillDevices();
        }
    }
}
