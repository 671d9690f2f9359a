using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно расширения файлов: with a group it adds an extension to that group (Extension is the
    /// new one), with a group and an item it changes that extension (IsItemChanged).
    /// </summary>
    public partial class FileTypeSwitchEditor : FenceForm
    {
        private readonly SwitchItemInfo _group;
        private SwitchItemInfo _item;
        private SwitchItemInfo _extension;
        private bool _isItemChanged;

        /// <summary>
        /// Созданное расширение, null - расширение не создано
        /// </summary>
        public SwitchItemInfo Extension
        {
            get { return _extension; }
        }

        /// <summary>
        /// Расширение изменено
        /// </summary>
        public bool IsItemChanged
        {
            get { return _isItemChanged; }
        }

        /// <summary>
        /// Конструктор для нового расширения группы
        /// </summary>
        public FileTypeSwitchEditor(SwitchItemInfo root)
        {
            InitializeComponent();

            _group = root;
            lGroup.Text = String.Format(lGroup.Text, root.Title);
        }

        /// <summary>
        /// Конструктор для изменения расширения
        /// </summary>
        public FileTypeSwitchEditor(SwitchItemInfo parent, SwitchItemInfo item)
            : this(parent)
        {
            _item = item;

            Text = "Изменение расширения";
            tExtension.Text = item.Title;
            tDescription.Text = item.Description;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            string extension = tExtension.Text.Trim();
            if (extension.Length == 0)
            {
                MessageForm.Show("Укажите расширение файлов.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                return;
            }

            if (_item == null)
            {
                _extension = AppData.GetFilter().CreateFileExtension(_group, extension, tDescription.Text.Trim());
            }
            else
            {
                _item.Title = extension;
                _item.Description = tDescription.Text.Trim();
                AppData.GetFilter().UpdateFileExtension(_item);
                _isItemChanged = true;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
