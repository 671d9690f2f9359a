/*
 * Shows a journal of host requests for a chosen period, optionally narrowed to one source and one
 * user, as a grid plus a plot of incoming and outgoing traffic. A load runs ShowData, then
 * bwLoad_DoWork, then bwLoad_RunWorkerCompleted, then BindData. The worker fetches either the
 * record list or the most-visited list, plus traffic, into tables named "Domains" and "Traffic".
 * The completion handler re-enables the controls and refills the source list, and BindData builds
 * the grid columns for the checked view and turns the traffic rows into two plot series. GetFilter
 * turns _selectedPeriod, _source and _user into the filter that loading, binding and axis
 * labelling all share. Host-list and cache events set _isRefreshRequired, so the data reloads when
 * the control gets a parent again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Fence.Engine;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using Fence.Pages;
using Fence.Properties;
using GraphIt.Diagrams.Shapes;
using GraphIt.Diagrams;
using GraphIt.Drawing;
using GraphIt.Plots.DataSets;
using GraphIt.Plots.Elements;
using GraphIt.Plots.Shapes;

namespace Fence.Controls
{
    public partial class JournalTab : UserControl
    {
        /// <summary>
        /// Holds cbPeriods' index cast straight to JournalPeriods, so the order of the combo items
        /// must match the enum order.
        /// </summary>
        private JournalPeriods _selectedPeriod;

        /// <summary>
        /// The source picked in cbSources; null when index 0 or nothing is selected. GetFilter
        /// copies it into every filter.
        /// </summary>
        private string _source;


        /// <summary>
        /// The user picked in cbUsers; null when index 0 or nothing is selected.
        /// </summary>
        private string _user;

        /// <summary>
        /// Set by the cache-clear events, and by host-list changes while the control has no parent.
        /// JournalTab_ParentChanged reloads and resets it.
        /// </summary>
        bool _isRefreshRequired;

        /// <summary>
        /// Records whether bwLoad_DoWork has attached the HostListChanged handlers. The cache-clear
        /// events reset it, so the next load attaches them again.
        /// </summary>
        bool _isHostListChangedSubscribed;

        /// <summary>
        /// Sums of the plotted incoming and outgoing series from the last BindData;
        /// trafficPlot_DiagramShapesPrepared prints them as labels.
        /// </summary>
        double _inTraffic, _outTraffic;

        /// <summary>
        /// Builds the designer controls, then sets up the plot with two items. Item 0 (incoming,
        /// green) carries the grids and label strips; item 1 (outgoing, red) draws only its line
        /// over the same frame.
        /// </summary>
        public JournalTab()
        {
            InitializeComponent();

            gv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            // This fires cbPeriods_SelectedIndexChanged, which stores the period and starts the
            // first load through ShowData. JournalTab_Load later finds bwLoad busy and does not
            // start a second one.
            cbPeriods.SelectedIndex = 0;

            // Overrides the designer, which enables pan and zoom, so the frame stays where
            // BindData puts it.
            trafficPlot.EnableMousePan = false;
            trafficPlot.EnableMouseZoom = false;
            // Placeholder series that are flat at zero; BindData replaces both data sets once
            // traffic is loaded.
            trafficPlot.Items.Add(new ExplicitFunctionPlotItem(new ContinousPlotDataSet(y => 0)));
            trafficPlot.Items.Add(new ExplicitFunctionPlotItem(new ContinousPlotDataSet(y => 0)));

            ((LabelStripElement) trafficPlot.Items[0].HorizontalLabelStrip).Color = Color.FromArgb(51, 153, 255);
            ((LabelStripElement) trafficPlot.Items[1].HorizontalLabelStrip).Color = Color.FromArgb(51, 153, 255);

            ((LabelStripElement) trafficPlot.Items[0].VerticalLabelStrip).Color = Color.FromArgb(51, 153, 255);
            ((LabelStripElement) trafficPlot.Items[1].VerticalLabelStrip).Color = Color.FromArgb(51, 153, 255);

            // Green for incoming (item 0) and red for outgoing (item 1); the total labels drawn
            // later use the same colours.
            trafficPlot.Items[0].PlotLine.Pen.Color = Color.Green;
            trafficPlot.Items[1].PlotLine.Pen.Color = Color.Red;

            // Hiding item 1's grids and label strips leaves a single set of axes, the one owned by
            // item 0.
            trafficPlot.Items[1].HorizontalGrid.Visible = false;
            trafficPlot.Items[1].VerticalGrid.Visible = false;
            trafficPlot.Items[1].HorizontalLabelStrip.Visible = false;
            trafficPlot.Items[1].VerticalLabelStrip.Visible = false;

            // Only item 0's grid densities and pens are set, because item 1's grids are hidden.
            trafficPlot.Items[0].VerticalGrid.DesiredLineDensity = 7;
            trafficPlot.Items[0].HorizontalGrid.DesiredLineDensity = 6;

            trafficPlot.Items[0].VerticalGrid.AxisLinePen.Color = Color.Transparent;
            trafficPlot.Items[0].VerticalGrid.BasicLinePen.Color = Color.LightGray;
            trafficPlot.Items[0].VerticalGrid.AuxLinePen.Color = Color.Transparent;

            ((LabelStripElement) trafficPlot.Items[0].VerticalLabelStrip).Font = new Font("Tahoma", 11,
                FontStyle.Regular, GraphicsUnit.Pixel);
            trafficPlot.Items[0].VerticalLabelStrip.Position = VerticalLabelStripPosition.VlsLeft;
            ((LabelStripElement) trafficPlot.Items[0].VerticalLabelStrip).Alignment = ContentAlignment.TopRight;

            trafficPlot.Items[0].HorizontalGrid.AuxLinePen.Color = Color.Transparent;
            trafficPlot.Items[0].HorizontalGrid.BasicLinePen.Color = Color.LightGray;
            trafficPlot.Items[0].HorizontalGrid.AxisLinePen.Color = Color.Black;

            ((LabelStripElement) trafficPlot.Items[0].HorizontalLabelStrip).Font = new Font("Tahoma", 11,
                FontStyle.Regular, GraphicsUnit.Pixel);
            ((LabelStripElement) trafficPlot.Items[0].HorizontalLabelStrip).Alignment = ContentAlignment.BottomCenter;
            trafficPlot.Items[0].HorizontalLabelStrip.Position = HorizontalLabelStripPosition.HlsBottom;
            ((LabelStripElement) trafficPlot.Items[0].HorizontalLabelStrip).Margin = 5;

            // These margins replace the designer's values of 10 on every side.
            trafficPlot.TopMargin = 20;
            trafficPlot.BottomMargin = 20;
            trafficPlot.RightMargin = 20;
            trafficPlot.LeftMargin = 15;

            // A lower bound of -1 keeps zero-valued stretches of the lines just above the bottom
            // edge of the frame.
            trafficPlot.LogicalFrameYMin = -1;

            // Each time the plot prepares its shapes, the handler rewrites the axis labels and
            // adds the total labels from the current filter and totals.
            trafficPlot.DiagramShapesPrepared += trafficPlot_DiagramShapesPrepared;

            trafficPlot.Redraw();

            // AppData subscriptions wait for the handle because their handlers call Invoke, which
            // needs a window handle.
            HandleCreated += JournalTab_HandleCreated;
        }

        /// <summary>
        /// Divides by 1024 up to three times, switching to the next resource format at each step.
        /// For example, 3,500,000 becomes 3417.97 after one division, then 3.34 after the second,
        /// and is formatted with S900914.
        /// </summary>
        private string GetTrafficValueString(double value)
        {
            // Values below 1024, negatives included, pass through as the plain number rounded to
            // two places.
            string str = Math.Round(value, 2).ToString();
            if (value >= 1024)
            {
                value /= 1024;
                str = string.Format(Resources.S900913, Math.Round(value, 2).ToString());
            }

            if (value >= 1024)
            {
                value /= 1024;
                str = string.Format(Resources.S900914, Math.Round(value, 2).ToString());
            }

            if (value >= 1024)
            {
                value /= 1024;
                str = string.Format(Resources.S900911, Math.Round(value, 2).ToString());
            }

            return str;
        }

        /// <summary>
        /// Runs on every plot redraw. It adds two labels with the totals near the right edge, then
        /// replaces the generated axis label text. Horizontal label values are tick offsets from
        /// the filter's begin date, and vertical ones are traffic amounts.
        /// </summary>
        void trafficPlot_DiagramShapesPrepared(object sender, EventArgs e)
        {
            // Uses the same GetFilter rules as BindData, so tick offsets convert back to the dates
            // they were built from.
            JournalFilter filter = GetFilter();
            DateTime beginDate = filter.BeginDate;

            TimeSpan dt = filter.EndDate - beginDate;

            // Both labels sit at x = plot width - 5; the outgoing label's y of 14 stacks it below
            // the incoming one.
            GraphIt.Diagrams.Shapes.Label inTrafficLabel = new GraphIt.Diagrams.Shapes.Label(new GraphIt.Drawing.Point(trafficPlot.Width - 5, 0), 0, ContentAlignment.BottomLeft,
                new Font("Tahoma", 11, FontStyle.Regular, GraphicsUnit.Pixel), Color.Green,
                new GraphIt.Drawing.Brush(Color.Transparent), string.Format(Resources.S900912, GetTrafficValueString(_inTraffic)),
                false, 1000);
            // Each preparation adds these labels to item 0's shapes.
            trafficPlot.Items[0].Shapes.Add(inTrafficLabel);

            GraphIt.Diagrams.Shapes.Label outTrafficLabel = new GraphIt.Diagrams.Shapes.Label(new GraphIt.Drawing.Point(trafficPlot.Width - 5, 14), 0, ContentAlignment.BottomLeft,
                new Font("Tahoma", 11, FontStyle.Regular, GraphicsUnit.Pixel), Color.Red,
                new GraphIt.Drawing.Brush(Color.Transparent), string.Format(Resources.S900915, GetTrafficValueString(_outTraffic)),
                false, 1000);
            trafficPlot.Items[0].Shapes.Add(outTrafficLabel);

            // Converts each horizontal label from its tick offset back to a DateTime.
            foreach (GridLabel label in ((LabelStripElement) trafficPlot.Items[0].HorizontalLabelStrip).Labels)
            {
                DateTime T = beginDate.AddTicks((long)label.Value);
                // Ranges longer than two days show day.month: CurrentMonth on the 10th gives
                // labels such as "05.03". Yesterday spans exactly one day, so it shows short
                // times.
                if (dt.TotalDays > 2)
                {
                    label.Text = string.Format("{0}.{1}", T.Day.ToString("D2"), T.Month.ToString("D2"));
                }
                else
                {
                    label.Text = T.ToShortTimeString();
                }
            }

            // Vertical labels get the same 1024-step scaling as the totals.
            foreach (GridLabel label in ((LabelStripElement) trafficPlot.Items[0].VerticalLabelStrip).Labels)
            {
                label.Text = GetTrafficValueString(label.Value);
            }
        }

        void JournalTab_HandleCreated(object sender, EventArgs e)
        {
            // These events can fire more than once over the control's life; each handler only sets
            // flags.
            AppData.PolicyCacheCleared += AppData_PolicyCacheCleared;
            AppData.BlackAndWhiteListsCleared += AppData_BlackAndWhiteListsCleared;
        }

        private void JournalTab_Load(object sender, EventArgs e)
        {
            // Starts a load only when none is running, such as the one the constructor's period
            // selection started.
            if (!bwLoad.IsBusy)
            {
                ShowData();
            }
        }

        void AppData_BlackAndWhiteListsCleared(object sender, EventArgs e)
        {
            // Marshals the flag changes to the UI thread. Clearing _isHostListChangedSubscribed
            // makes the next bwLoad_DoWork attach the host-list handlers again.
            Invoke(new Action(() =>
                {
                    _isRefreshRequired = true;

                    _isHostListChangedSubscribed = false;
                }
            ));
        }

        void AppData_PolicyCacheCleared(object sender, EventArgs e)
        {
            // Same flag changes as the black- and white-list handler above, made when the policy
            // cache is cleared.
            Invoke(new Action(() =>
                {
                    _isRefreshRequired = true;
                    _isHostListChangedSubscribed = false;
                }
            ));
        }

        /// <summary>
        /// Wired to HelpRequested. It opens the help page with the shell's default handler and
        /// shows a failure in a message form.
        /// </summary>
        private void pbHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://help.example/help/pro/2_2_8.htm");
            }
            catch (Exception ex)
            {
                MessageForm.Show(string.Format(Resources.S700107, ex.Message),
                    Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
            }
        }

        private void cs_CheckedButtonChanged(object sender, EventArgs e)
        {
            // Changing the view while bwLoad runs starts no new load; the check set still keeps
            // the new button.
            if (bwLoad.IsBusy)
            {
                return;
            }

            ShowData();
        }

        private void bShow_Click(object sender, EventArgs e)
        {
            if (bwLoad.IsBusy)
            {
                return;
            }

            ShowData();
        }

        /// <summary>
        /// Hides the grid behind the loading panel and disables the filter controls before the
        /// worker starts. bwLoad_RunWorkerCompleted undoes both steps.
        /// </summary>
        public void ShowData()
        {
            Cursor = Cursors.WaitCursor;
            gv.Visible = false;
            pLoading.Visible = true;
            cbSources.Enabled =
                cbUsers.Enabled =
                    cbPeriods.Enabled = bShow.Enabled = cbAll.Enabled = cbTopVisited.Enabled = bClear.Enabled = false;

            // RunWorkerAsync throws InvalidOperationException if the worker is already busy, so a
            // repeat call only refreshes the loading state.
            if (!bwLoad.IsBusy)
            {
                bwLoad.RunWorkerAsync();
            }
        }

        private void gv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with row index -1 and are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }

            // Column positions depend on the view BindData built. In view 0 the host link is
            // column 1 and the action link is column 4; in view 1 the host link is column 0.
            switch (cs.CheckedIndex)
            {
                case 0:
                    {
                        if (e.ColumnIndex == 1)
                        {
                            // The row's Tag is the source DataRow stored by BindData, so the right
                            // record is read even after the grid is sorted.
                            DataRow row = (DataRow) gv.Rows[e.RowIndex].Tag;
                            try
                            {
                                // Any failure to open the host is swallowed without a message.
                                Process.Start("http://" + row["Host"]);
                            }
                            catch
                            {
                            }
                        }

                        if (e.ColumnIndex == 4)
                        {
                            // When the selected policy is read-only, the user is notified and
                            // neither list changes.
                            if (AppData.SelectedPolicy.ReadOnly)
                            {
                                App.MainForm.ProfileReadOnlyNotification();
                                return;
                            }

                            DataRow row = (DataRow) gv.Rows[e.RowIndex].Tag;

                            // row[1] and row[3] index the journal record's own columns, not the
                            // grid's.
                            string host = Convert.ToString(row[1]);

                            // When row[3] is false the host moves from the black list to the white
                            // list; otherwise it moves from the white list to the black list. If
                            // the host is already on the target list, the code only shows a
                            // warning.
                            if (!Convert.ToBoolean(row[3]))
                            {
                                if (AppData.WhiteList.HostExist(host))
                                {
                                    MessageForm.Show(string.Format(Resources.S200602, host),
                                                     Resources.S200002, MessageFormIcon.Warning);
                                }
                                else
                                {
                                    // The host is removed from one list and added to the other,
                                    // then both lists and the selected policy are marked as
                                    // changed.
                                    AppData.BlackList.RemoveHost(host);
                                    AppData.WhiteList.AddHost(host);
                                    AppData.BlackList.Status = DbObjectEditStatus.Changed;
                                    AppData.WhiteList.Status = DbObjectEditStatus.Changed;
                                    AppData.SelectedPolicyChanged = true;

                                    MessageForm.Show(string.Format(Resources.S200601, host),
                                                     Resources.S200001, MessageFormIcon.Information);
                                }
                            }
                            else // blocked
                            {
                                if (AppData.BlackList.HostExist(host))
                                {
                                    MessageForm.Show(string.Format(Resources.S200604, host),
                                                     Resources.S200002, MessageFormIcon.Warning);
                                }
                                else
                                {
                                    AppData.WhiteList.RemoveHost(host);
                                    AppData.BlackList.AddHost(host);
                                    AppData.BlackList.Status = DbObjectEditStatus.Changed;
                                    AppData.WhiteList.Status = DbObjectEditStatus.Changed;
                                    AppData.SelectedPolicyChanged = true;

                                    MessageForm.Show(string.Format(Resources.S200603, host),
                                                     Resources.S200001, MessageFormIcon.Information);
                                }
                            }
                        }
                    }
                    break;
                case 1:
                    {
                        if (e.ColumnIndex == 0)
                        {
                            DataRow row = (DataRow) gv.Rows[e.RowIndex].Tag;
                            try
                            {
                                Process.Start("http://" + row["Host"]);
                            }
                            catch
                            {
                            }
                        }
                    }
                    break;
            }
        }

        private void cbPeriods_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The period is stored even while a load runs, so the next GetFilter uses it; only the
            // reload is skipped.
            _selectedPeriod = (JournalPeriods) cbPeriods.SelectedIndex;
            if (!bwLoad.IsBusy)
            {
                ShowData();
            }
        }

        /// <summary>
        /// Builds the date range for _selectedPeriod and copies _source and _user into the filter
        /// as they are, null included. Every range begins at a midnight and ends either now or at a
        /// later midnight.
        /// </summary>
        private JournalFilter GetFilter()
        {
            JournalFilter filter = new JournalFilter();
            switch (_selectedPeriod)
            {
                case JournalPeriods.Today:
                    filter.BeginDate = DateTime.Today;
                    filter.EndDate = DateTime.Now;
                    break;
                case JournalPeriods.Yesterday:
                    filter.BeginDate = DateTime.Today.AddDays(-1);
                    filter.EndDate = DateTime.Today;
                    break;
                case JournalPeriods.CurrentWeek:
                    // DayOfWeek counts Sunday as 0, so the week starts on Monday: on a Wednesday
                    // (3) the offset is -(3 + 6) % 7 = -2, on a Sunday (0) it is -6.
                    filter.BeginDate = DateTime.Today.AddDays(-(((int) DateTime.Today.DayOfWeek + 6) % 7));
                    filter.EndDate = DateTime.Now;
                    break;
                case JournalPeriods.LastWeek:
                    // On a Wednesday the offset is 2, so the range runs from today - 9 days to
                    // today - 2 days: last Monday to this Monday at midnight.
                    filter.BeginDate = DateTime.Today.AddDays(-(((int) DateTime.Today.DayOfWeek + 6) % 7) - 7);
                    filter.EndDate = DateTime.Today.AddDays(-(((int) DateTime.Today.DayOfWeek + 6) % 7));
                    break;
                case JournalPeriods.CurrentMonth:
                    filter.BeginDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    filter.EndDate = DateTime.Now;
                    break;
                case JournalPeriods.LastMonth:
                    // On 15 March the range is 1 February to 1 March. In January, AddMonths(-1)
                    // gives 1 December of the previous year.
                    filter.BeginDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-1);
                    filter.EndDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    break;
            }
            filter.Source = _source;
            filter.User = _user;

            return filter;
        }

        private void bClear_Click(object sender, EventArgs e)
        {
            // Only a Yes answer clears anything.
            if (MessageForm.Show(Resources.S200700, Resources.S200006,
                MessageFormIcon.Question, MessageFormButtons.YesNo) == DialogResult.Yes)
            {
                // The connection is dropped whether or not ClearJournal succeeds.
                FilterClass filter = new FilterClass();
                try
                {
                    filter.Init();
                    filter.ClearJournal();
                    // The grid is emptied only after ClearJournal returns; the plot keeps its last
                    // data.
                    gv.Rows.Clear();
                }
                catch (FilterException ex)
                {
                    // Only FilterException is handled here; it is sent as an error report and
                    // shown to the user. Other exception types propagate after the finally block
                    // runs.
                    GateClient.SendErrorReport(AppData.FilterGuid, ex.Message, App.GetErrorReportMessage(ex), "Отправка отчета без уведомления",
                        AppData.FilterType, AppData.FilterVersion);
                    MessageForm.Show(Resources.S200701, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
                }
                finally
                {
                    filter.Disconnect();
                }
            }
        }

        /// <summary>
        /// Attached in bwLoad_DoWork. A change while the control has no parent only marks a refresh
        /// for JournalTab_ParentChanged.
        /// </summary>
        void WhiteList_HostListChanged(object sender, EventArgs e)
        {
            if (Parent == null)
            {
                _isRefreshRequired = true;
            }
        }

        void BlackList_HostListChanged(object sender, EventArgs e)
        {
            if (Parent == null)
            {
                _isRefreshRequired = true;
            }
        }

        /// <summary>
        /// Rebuilds the columns for the checked view, fills the rows and sorts them, then builds
        /// the traffic series. A null source leaves an empty grid with columns and an unchanged
        /// plot.
        /// </summary>
        private void BindData(DataSet source)
        {
            gv.Rows.Clear();
            gv.Columns.Clear();
            switch (cs.CheckedIndex)
            {
                case 0:
                    {
                        KryptonDataGridViewTextBoxColumn userColumn = new KryptonDataGridViewTextBoxColumn
                        {
                            HeaderText = Resources.S900906,
                            Width = 120,
                            ValueType = typeof (string)
                        };

                        DataGridViewLinkColumn hostColumn = new DataGridViewLinkColumn
                        {
                            HeaderText = Resources.S900900,
                            Width = 200,
                            ValueType = typeof (string),
                            SortMode = DataGridViewColumnSortMode.Automatic
                        };

                        KryptonDataGridViewTextBoxColumn dateColumn = new KryptonDataGridViewTextBoxColumn
                        {
                            HeaderText = Resources.S900901,
                            Width = 190,
                            ValueType = typeof (DateTime)
                        };

                        KryptonDataGridViewTextBoxColumn statusColumn = new KryptonDataGridViewTextBoxColumn
                        {
                            HeaderText = Resources.S900902,
                            Width = 100,
                            ValueType = typeof (string),
                            SortMode = DataGridViewColumnSortMode.NotSortable
                        };

                        DataGridViewLinkColumn actionColumn = new DataGridViewLinkColumn
                        {
                            HeaderText = Resources.S900903,
                            Width = 100,
                            ValueType = typeof (string),
                            SortMode = DataGridViewColumnSortMode.NotSortable
                        };

                        KryptonDataGridViewTextBoxColumn categoryColumn = new KryptonDataGridViewTextBoxColumn
                        {
                            HeaderText = Resources.S900904,
                            Width = 280,
                            ValueType = typeof (string),
                            SortMode = DataGridViewColumnSortMode.NotSortable
                        };


                        // The order of the column range fixes the indices that gv_CellContentClick
                        // and the link-colour step below rely on.
                        gv.Columns.AddRange(new DataGridViewColumn[]
                            {
                                userColumn,
                                hostColumn,
                                dateColumn,
                                statusColumn,
                                actionColumn,
                                categoryColumn
                            });
                        // Mono's link columns take their link settings only once they are in a grid.
                        hostColumn.TrackVisitedState = false;
                        hostColumn.LinkColor = Color.RoyalBlue;
                        actionColumn.VisitedLinkColor = Color.Silver;
                        JournalFilter filter = GetFilter();

                        // If the range is inverted, a warning is shown and the method returns
                        // before rows or the plot are filled.
                        if (filter.BeginDate > filter.EndDate)
                        {
                            MessageForm.Show(Resources.S200600, Resources.S200005,
                                             MessageFormIcon.Warning);
                            return;
                        }

                        if (source != null)
                        {
                            if (source.Tables["Domains"] != null)
                            {
                                foreach (DataRow p in source.Tables["Domains"].Rows)
                                {
                                    // The values are positional and must follow the column order
                                    // above. Accessed selects both the status text and the action
                                    // text.
                                    gv.Rows.Add(new object[]
                                        {
                                            p["User"],
                                            p["Host"],
                                            p["RequestTime"],
                                            (bool) p["Accessed"]
                                                ? Resources.S900907
                                                : Resources.S900908,
                                            (bool) p["Accessed"]
                                                ? Resources.S900909
                                                : Resources.S900910,
                                            p["CategoryNames"]
                                        });
                                    // Stores the DataRow so click handling can read the record
                                    // back after sorting.
                                    gv.Rows[gv.RowCount - 1].Tag = p;

                                    // Colours the action link. An accessed host is Red, or Silver
                                    // if it is already black-listed. A host that was not accessed
                                    // is Green, or Silver if it is already white-listed.
                                    DataGridViewLinkCell cell =
                                        (DataGridViewLinkCell) gv.Rows[gv.RowCount - 1].Cells[4];

                                    string host = Convert.ToString(p["Host"]);

                                    if ((bool) p["Accessed"])
                                    {
                                        if (AppData.BlackList.HostExist(host))
                                        {
                                            cell.LinkColor = Color.Silver;
                                        }
                                        else
                                        {
                                            cell.LinkColor = ((bool) p["Accessed"])
                                                                 ? Color.Red
                                                                 : Color.Green;
                                        }
                                    }
                                    else
                                    {
                                        if (AppData.WhiteList.HostExist(host))
                                        {
                                            cell.LinkColor = Color.Silver;
                                        }
                                        else
                                        {
                                            cell.LinkColor = ((bool) p["Accessed"])
                                                                 ? Color.Red
                                                                 : Color.Green;
                                        }
                                    }
                                }
                                // Sorts the record view newest first by the date column.
                                gv.Sort(gv.Columns[2], ListSortDirection.Descending);
                            }
                        }

                        break;
                    }
                case 1:
                    {
                        DataGridViewLinkColumn hostColumn = new DataGridViewLinkColumn
                        {
                            HeaderText = Resources.S900900,
                            Width = 466,
                            ValueType = typeof (string),
                            SortMode = DataGridViewColumnSortMode.Automatic
                        };

                        KryptonDataGridViewTextBoxColumn countColumn = new KryptonDataGridViewTextBoxColumn
                        {
                            HeaderText = Resources.S900905,
                            Width = 140,
                            ValueType = typeof (int)
                        };

                        KryptonDataGridViewTextBoxColumn categoryColumn = new KryptonDataGridViewTextBoxColumn
                                                                              {
                                                                                  HeaderText = Resources.S900904,
                                                                                  Width = 360,
                                                                                  ValueType = typeof (string),
                                                                                  SortMode = DataGridViewColumnSortMode.NotSortable
                                                                              };

                        gv.Columns.AddRange(new DataGridViewColumn[] { hostColumn, countColumn, categoryColumn });
                        hostColumn.TrackVisitedState = false;
                        hostColumn.LinkColor = Color.RoyalBlue;

                        JournalFilter filter = GetFilter();

                        if (filter.BeginDate > filter.EndDate)
                        {
                            MessageForm.Show(Resources.S200600, Resources.S200005,
                                             MessageFormIcon.Warning);
                            return;
                        }

                        if (source != null)
                        {
                            if (source.Tables["Domains"] != null)
                            {
                                foreach (DataRow p in source.Tables["Domains"].Rows)
                                {
                                    gv.Rows.Add(new object[]
                                                    {
                                                        p["Host"],
                                                        p["Count"],
                                                        p["CategoryNames"]
                                                    });
                                    // As in view 0, the Tag carries the record for the host-link
                                    // click.
                                    gv.Rows[gv.RowCount - 1].Tag = p;
                                }
                                // Sorts the most-visited view by count, highest first.
                                gv.Sort(gv.Columns[1], ListSortDirection.Descending);
                            }
                        }

                        break;
                    }
            }

            if (source != null)
            {
                if (source.Tables["Traffic"] != null)
                {
                    JournalFilter filter = GetFilter();

                    // The X axis spans from the begin date (0) to the range length in ticks, the
                    // same units as the point keys below.
                    trafficPlot.LogicalFrameXMin = 0;
                    trafficPlot.LogicalFrameXMax = (filter.EndDate - filter.BeginDate).Ticks;
                   

                    double maxTrafficValue = 0;
                    var earliestDate = DateTime.MaxValue;
                    var latestDate = DateTime.MinValue;

                    // SortedList keeps the points ordered by tick offset, as DiscretePlotDataSet
                    // receives them.
                    var inStat = new SortedList<double, double>();
                    var outStat = new SortedList<double, double>();

                    foreach (DataRow row in source.Tables["Traffic"].Rows)
                    {
                        // Rows with the same date share one key and are summed. For example, two
                        // rows at 10:00 with In values of 300 and 500 give one point of 800.
                        double tix = (((DateTime) row["Date"]) - filter.BeginDate).Ticks;
                        // The unboxing casts require the In and Out columns to hold uint; any
                        // other type throws InvalidCastException.
                        if (!inStat.ContainsKey(tix))
                            inStat.Add(tix, (uint)row["In"]);
                        else
                            inStat[tix] += (uint)row["In"];

                        if (!outStat.ContainsKey(tix))
                            outStat.Add(tix, (uint)row["Out"]);
                        else
                            outStat[tix] += (uint)row["Out"];

                        // The summed point so far, so the frame holds the whole sum of a shared date.
                        maxTrafficValue = Math.Max(Math.Max(inStat[tix], outStat[tix]), maxTrafficValue);

                        // Tracks the earliest and latest dates for the zero points added after the
                        // loop.
                        earliestDate = (DateTime)row["Date"] < earliestDate ? (DateTime)row["Date"] : earliestDate;
                        latestDate = (DateTime)row["Date"] > latestDate ? (DateTime)row["Date"] : latestDate;
                    }

                    // With at least one row, zero points are added one hour before the earliest
                    // date and one hour after the latest. These keys lie outside every data key,
                    // so Add cannot meet an existing one.
                    if (earliestDate != DateTime.MaxValue)
                    {
                        inStat.Add((earliestDate.AddHours(-1) - filter.BeginDate).Ticks, 0);
                        outStat.Add((earliestDate.AddHours(-1) - filter.BeginDate).Ticks, 0);

                        inStat.Add((latestDate.AddHours(1) - filter.BeginDate).Ticks, 0);
                        outStat.Add((latestDate.AddHours(1) - filter.BeginDate).Ticks, 0);
                    }

                    // The added points are zero, so the totals equal the sums of the In and Out
                    // columns.
                    _inTraffic = 0;
                    foreach (double value in inStat.Values)
                    {
                        _inTraffic += value;
                    }

                    _outTraffic = 0;
                    foreach (double value in outStat.Values)
                    {
                        _outTraffic += value;
                    }

                    // A floor of 100 keeps a usable frame when every value is small or zero.
                    trafficPlot.LogicalFrameYMax = maxTrafficValue < 100 ? 100 : maxTrafficValue;

                    // The discrete sets replace the constructor's placeholder functions.
                    trafficPlot.Items[0].DataSet =
                        new DiscretePlotDataSet(inStat.Keys, inStat.Values, InterpolationType.None);

                    trafficPlot.Items[1].DataSet =
                        new DiscretePlotDataSet(outStat.Keys, outStat.Values, InterpolationType.None);

                    // The redraw raises DiagramShapesPrepared, which relabels the axes and adds
                    // the totals.
                    trafficPlot.Redraw();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It attaches the host-list handlers once and fetches both
        /// tables. e.Result stays null for an inverted range or a FilterException, and BindData
        /// then shows empty columns.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!_isHostListChangedSubscribed)
                {
                    AppData.BlackList.HostListChanged += BlackList_HostListChanged;
                    AppData.WhiteList.HostListChanged += WhiteList_HostListChanged;
                    _isHostListChangedSubscribed = true;
                }

                var filter = GetFilter();
                if (filter.BeginDate <= filter.EndDate)
                {
                    // The journal cache is cleared before every fetch made here.
                    AppData.Journal.ClearCache();

                    var dt = cs.CheckedIndex == 0
                                 ? AppData.Journal.GetRecords(filter)
                                 : AppData.Journal.GetMostVisited(filter);

                    var sdt = AppData.Journal.GetTraffic(filter);

                    // These names are the keys BindData uses to look up both tables.
                    dt.TableName = "Domains";

                    sdt.TableName = "Traffic";

                    DataSet ds = new DataSet();

                    ds.Tables.AddRange(new[] {dt, sdt});

                    e.Result = ds;
                }
            }
            catch (FilterException ex)
            {
                // The error is reported and shown to the user, and the load ends with no result.
                GateClient.SendErrorReport(AppData.FilterGuid, ex.Message, App.GetErrorReportMessage(ex), "[JournalTab.bwLoad_DoWork] Отправка отчета без уведомления",
                    AppData.FilterType, AppData.FilterVersion);
                MessageForm.Show(Resources.S200701, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
            }
        }

        /// <summary>
        /// Runs on the UI thread after every load. It restores the controls, refreshes the source
        /// list, then binds whatever result the worker produced.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            gv.Visible = true;
            pLoading.Visible = false;
            cbSources.Enabled =
                cbUsers.Enabled =
                    cbPeriods.Enabled = bShow.Enabled = cbAll.Enabled = cbTopVisited.Enabled = bClear.Enabled = true;

            var mSources = new List<string>(AppData.Journal.GetDomains());
            // Index 0 is a fixed entry, which cbSources_SelectedIndexChanged maps to a null
            // source.
            mSources.Insert(0, Resources.S900606);
            var sbs = new BindingSource {DataSource = mSources};
            // Keeps the earlier source selected if it is still listed. A null _source is never in
            // the list, so position 0 stays selected.
            if (mSources.Contains(_source))
            {
                sbs.Position = mSources.IndexOf(_source);
            }
            // Assigning the data source can raise SelectedIndexChanged, which refreshes the user
            // list.
            cbSources.DataSource = sbs;

            Cursor = Cursors.Default;

            BindData(e.Result as DataSet);
        }


        private void JournalTab_ParentChanged(object sender, EventArgs e)
        {
            // Detaching from a parent does nothing here; reattaching runs any pending refresh.
            if (Parent == null) return;
            if (_isRefreshRequired && !bwLoad.IsBusy)
            {
                ShowData();
                // The flag is reset only when a load actually started; otherwise it stays set for
                // the next reattach.
                _isRefreshRequired = false;
            }
        }

        private void cbSources_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 and no selection both map to a null source.
            string mSource = cbSources.SelectedIndex <= 0 ? null : (string) cbSources.SelectedItem;

            string oldUser = _user;

            // The all-sources entry lists no users; any other source lists the users that Journal
            // returns for it.
            List<string> mUsers = cbSources.SelectedIndex == 0
                                      ? new List<string>()
                                      : new List<string>(AppData.Journal.GetUsers((string) cbSources.SelectedItem));
            mUsers.Insert(0, Resources.S900606);

            var mUs = new BindingSource {DataSource = mUsers};
            // Keeps the current user selected only when the source is unchanged and that user is
            // still listed.
            if (_source == mSource && mUsers.Contains(_user))
            {
                mUs.Position = mUsers.IndexOf(_user);
            }
            // Assigning can raise cbUsers_SelectedIndexChanged, which starts a load through
            // ShowData if the user changes.
            cbUsers.DataSource = mUs;


            if (_source != mSource)
            {
                _source = mSource;
                // When a user was set, resetting cbUsers above can change _user and start a load
                // through cbUsers_SelectedIndexChanged. This branch loads directly, and
                // synchronously, only when no user was set.
                if (oldUser == null)
                {
                    JournalFilter filter = GetFilter();
                    if (filter.BeginDate <= filter.EndDate)
                    {
                        DataTable dt = cs.CheckedIndex == 0
                                           ? AppData.Journal.GetRecords(filter)
                                           : AppData.Journal.GetMostVisited(filter);

                        var sdt = AppData.Journal.GetTraffic(filter);

                        dt.TableName = "Domains";

                        sdt.TableName = "Traffic";

                        DataSet ds = new DataSet();

                        ds.Tables.Add(dt);
                        ds.Tables.Add(sdt);

                        BindData(ds);
                    }
                }
            }

            // Users can be picked only once a specific source is chosen.
            cbUsers.Enabled = (_source != null);
        }

        private void cbUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            string mUser = cbUsers.SelectedIndex <= 0 ? null : (string)cbUsers.SelectedItem;
            // Reloads only when the mapped user actually differs from _user and the period's range
            // is valid.
            if (mUser != _user)
            {
                _user = mUser;
                JournalFilter filter = GetFilter();
                if (filter.BeginDate <= filter.EndDate)
                {
                    if (!bwLoad.IsBusy)
                    {
                        ShowData();
                    }
                }
            }
        }

        private void JournalTab_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the control while bwLoad is busy requests cancellation of the worker.
            if (!Visible)
                if (bwLoad.IsBusy)
                    bwLoad.CancelAsync();
        }
    }
}
