using System;
using System.Windows.Forms;

namespace Fence.Pages
{
    /// <summary>
    /// Окно ожидания: shown modal while a background job runs (the synchronisation of the
    /// settings tab) and closed by the job's completion handler. It has no close button of its
    /// own.
    /// </summary>
    public partial class LoadingForm : Form
    {
        /// <summary>
        /// Текст состояния
        /// </summary>
        public string Status
        {
            get { return lStatus.Text; }
            set { lStatus.Text = value; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public LoadingForm()
        {
            InitializeComponent();
        }
    }
}
