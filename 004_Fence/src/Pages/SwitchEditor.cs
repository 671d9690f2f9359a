using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно группы файлов: without an item it adds a file group to the downloaded files (Item is
    /// the new group), with an item it renames that group (IsItemChanged).
    /// </summary>
    public partial class SwitchEditor : FenceForm
    {
        private SwitchItemInfo _item;
        private bool _isItemChanged;

        /// <summary>
        /// Созданная группа, null - группа не создана
        /// </summary>
        public SwitchItemInfo Item
        {
            get { return _item; }
        }

        /// <summary>
        /// Группа переименована
        /// </summary>
        public bool IsItemChanged
        {
            get { return _isItemChanged; }
        }

        /// <summary>
        /// Конструктор для новой группы
        /// </summary>
        public SwitchEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор для изменения группы
        /// </summary>
        public SwitchEditor(SwitchItemInfo item)
            : this()
        {
            _item = item;

            Text = "Изменение группы файлов";
            tTitle.Text = item.Title;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            string title = tTitle.Text.Trim();
            if (title.Length == 0)
            {
                MessageForm.Show("Укажите название группы файлов.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                return;
            }

            if (_item == null)
            {
                _item = AppData.GetFilter().CreateFileGroup(AppData.DownloadFilesRoot, title);
            }
            else
            {
                _item.Title = title;
                AppData.GetFilter().UpdateFileGroup(_item);
                _isItemChanged = true;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
