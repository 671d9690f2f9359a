using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно отчета об ошибке: App.ErrorReport shows it for a fault nobody caught, before the
    /// program exits. It shows the fault and, on request, sends it to the server with the user's
    /// comment.
    /// </summary>
    public partial class ErrorReport : FenceForm
    {
        private readonly Exception _exception;
        private readonly string _details;

        /// <summary>
        /// Конструктор
        /// </summary>
        private ErrorReport(Exception exception)
        {
            InitializeComponent();

            _exception = exception;
            // The report must come up even when collecting the environment fails as well.
            try
            {
                _details = App.GetErrorReportMessage(exception);
            }
            catch (Exception)
            {
                _details = exception.ToString();
            }

            tError.Text = _details.Replace("\n", Environment.NewLine);
        }

        /// <summary>
        /// Shows the fault modally; the user may send it to the server.
        /// </summary>
        public static void Show(Exception exception)
        {
            using (ErrorReport form = new ErrorReport(exception ?? new Exception("Unknown error")))
            {
                form.ShowDialog();
            }
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            RequestResult result;
            // The filter itself may be what failed, so reading its id can throw too.
            try
            {
                result = GateClient.SendErrorReport(AppData.FilterGuid, _exception.Message, _details, tComment.Text.Trim(), AppData.FilterType, AppData.FilterVersion);
            }
            catch (Exception)
            {
                result = RequestResult.Error;
            }
            Cursor = Cursors.Default;

            if (result == RequestResult.Done)
            {
                MessageForm.Show("Отчет об ошибке отправлен. Спасибо!", "Отчет об ошибке", MessageFormIcon.Information, MessageFormButtons.OK);
            }
            else
            {
                MessageForm.Show("Не удалось отправить отчет об ошибке.", "Отчет об ошибке", MessageFormIcon.Warning, MessageFormButtons.OK);
            }

            Close();
        }
    }
}
