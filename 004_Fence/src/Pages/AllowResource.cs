using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Всплывающее окно разрешения ресурса: Main opens it for the last resource the filter
    /// blocked. Once the password is right, the resource's host goes into the white list of the
    /// profile of the user it was blocked for, for the period chosen.
    /// </summary>
    public partial class AllowResource : TrayPopupForm
    {
        private string _path;
        private string _usid;

        /// <summary>
        /// Конструктор
        /// </summary>
        public AllowResource()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Заполнение окна сведениями о заблокированном ресурсе
        /// </summary>
        /// <param name="path">Адрес ресурса</param>
        /// <param name="categories">Категории ресурса</param>
        /// <param name="usid">SID пользователя, для которого ресурс заблокирован</param>
        public void FillForm(string path, List<CategoryInfo> categories, string usid)
        {
            _path = path;
            _usid = usid;

            lUrl.Text = path;

            List<string> names = new List<string>();
            foreach (CategoryInfo category in categories)
            {
                names.Add(category.Name);
            }
            lCategories.Text = names.Count > 0 ? "Категории: " + String.Join(", ", names) : "Категория не определена";

            rbOneTime.Checked = true;
            tPassword.Text = string.Empty;
            ActiveControl = tPassword;
        }

        /// <summary>
        /// The host of the resource's address, as the white list keeps it.
        /// </summary>
        private static string GetHost(string path)
        {
            Uri uri;
            if (Uri.TryCreate(path.Contains("://") ? path : "http://" + path, UriKind.Absolute, out uri))
            {
                return uri.Host;
            }

            return path;
        }

        private void bAllow_Click(object sender, EventArgs e)
        {
            if (!CheckPassword(tPassword))
            {
                return;
            }

            UnblockUrlPeriod period = UnblockUrlPeriod.OneTime;
            if (rbM1.Checked)
            {
                period = UnblockUrlPeriod.M1;
            }
            else if (rbM30.Checked)
            {
                period = UnblockUrlPeriod.M30;
            }
            else if (rbH1.Checked)
            {
                period = UnblockUrlPeriod.H1;
            }
            else if (rbForever.Checked)
            {
                period = UnblockUrlPeriod.Forever;
            }

            FilterClass filter = AppData.GetFilter();
            Policy policy = filter.GetPolicyByUserSid(_usid);
            filter.AddWhiteHost(policy.Id, GetHost(_path), period);

            // The cached lists no longer match the filter's.
            AppData.ClearBlackAndWhiteLists();

            Close();
        }
    }
}
