using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно остановки фильтра: the work switch of Main opens it when it is turned off. The chosen
    /// variant stops or pauses the filter here; Main only reads it back, and None (the window was
    /// closed without a choice) puts the switch back on.
    /// </summary>
    public partial class StopFilter : FenceForm
    {
        private StopFilterVariant _chosenVariant = StopFilterVariant.None;

        /// <summary>
        /// Выбранный вариант остановки, None - окно закрыто без выбора
        /// </summary>
        public StopFilterVariant ChosenVariant
        {
            get { return _chosenVariant; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public StopFilter()
        {
            InitializeComponent();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            StopFilterVariant variant = StopFilterVariant.Stop;
            if (rbM30.Checked)
            {
                variant = StopFilterVariant.M30;
            }
            else if (rbH1.Checked)
            {
                variant = StopFilterVariant.H1;
            }
            else if (rbShutdown.Checked)
            {
                variant = StopFilterVariant.Shutdown;
            }

            AppData.StopFilter(variant);
            _chosenVariant = variant;

            DialogResult = DialogResult.OK;
        }
    }
}
