using System;
using System.Drawing;
using System.Windows.Forms;
using Fence.Engine.Entities;
using Fence.Pages;

namespace Fence.Controls
{
    /// <summary>
    /// Строка окна SwitchSet: the item's switch, its title (type), its description and, for an item
    /// with kids, the link "Настроить" that opens the kids in a nested SwitchSet. SwitchSet lines
    /// up the columns of its rows through TypeLeft/TypeWidth, DescrLeft/DescrWidth and LinkLeft.
    /// </summary>
    public class SwitchItem : UserControl
    {
        #region Константы
        private const int ITEM_HEIGHT = 36;
        private const int COLUMN_SPACING = 10;
        private const int TYPE_MAX_WIDTH = 220;
        private const int DESCR_MAX_WIDTH = 360;
        #endregion

        #region Служебные переменные
        private readonly SwitchItemInfo _item;
        private bool _isEditMode;
        #endregion

        #region Элементы формы
        private FenceSwitch fsState;
        private Label lType;
        private Label lDescr;
        private LinkLabel lSetup;
        #endregion

        /// <summary>
        /// Raised after the nested SwitchSet opened by the link has closed.
        /// </summary>
        public event EventHandler<EventArgs> SetupLinkClicked;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">Элемент переключателя</param>
        public SwitchItem(SwitchItemInfo item)
        {
            _item = item;

            SuspendLayout();
            BackColor = Color.Transparent;

            fsState = new FenceSwitch();
            fsState.Name = "fsState";
            fsState.ButtonsWidth = 45;
            fsState.Size = new Size(90, 22);
            fsState.SetState(item.State);
            fsState.CheckedChanged += fsState_CheckedChanged;

            lType = CreateLabel("lType", item.Title, new Font("Tahoma", 9F, FontStyle.Bold), Color.Black, TYPE_MAX_WIDTH);
            lDescr = CreateLabel("lDescr", item.Description, new Font("Tahoma", 8.25F), Color.DimGray, DESCR_MAX_WIDTH);

            lSetup = new LinkLabel();
            lSetup.Name = "lSetup";
            lSetup.AutoSize = true;
            lSetup.Text = "Настроить";
            lSetup.Font = new Font("Tahoma", 8.25F);
            lSetup.LinkColor = Color.FromArgb(45, 62, 123);
            lSetup.BackColor = Color.Transparent;
            lSetup.LinkClicked += lSetup_LinkClicked;

            Controls.Add(fsState);
            Controls.Add(lType);
            Controls.Add(lDescr);
            Controls.Add(lSetup);

            // The row is as high as its tallest part, at least ITEM_HEIGHT; everything is centred
            // in it.
            Height = Math.Max(ITEM_HEIGHT, Math.Max(lType.Height, lDescr.Height) + 8);
            fsState.Location = new Point(0, (Height - fsState.Height) / 2);
            lType.Location = new Point(fsState.Right + COLUMN_SPACING, (Height - lType.Height) / 2);
            lDescr.Top = (Height - lDescr.Height) / 2;
            DescrLeft = TypeLeft + TypeWidth + COLUMN_SPACING;
            lSetup.Top = (Height - lSetup.PreferredHeight) / 2;
            LinkLeft = DescrLeft + DescrWidth + COLUMN_SPACING;
            ShowSetupLink();
            ResumeLayout();
        }

        #region Свойства
        /// <summary>
        /// Edit mode of the SwitchSet the row is in; the nested SwitchSet opens in the same mode.
        /// </summary>
        public bool IsEditMode
        {
            get { return _isEditMode; }
            set
            {
                _isEditMode = value;
                ShowSetupLink();
            }
        }

        /// <summary>
        /// Left of the title column.
        /// </summary>
        public int TypeLeft
        {
            get { return lType.Left; }
        }

        /// <summary>
        /// Width of the title.
        /// </summary>
        public int TypeWidth
        {
            get { return lType.Width; }
        }

        /// <summary>
        /// Left of the description column.
        /// </summary>
        public int DescrLeft
        {
            get { return lDescr.Left; }
            set
            {
                lDescr.Left = value;
                FitWidth();
            }
        }

        /// <summary>
        /// Width of the description.
        /// </summary>
        public int DescrWidth
        {
            get { return lDescr.Width; }
        }

        /// <summary>
        /// Left of the link column.
        /// </summary>
        public int LinkLeft
        {
            get { return lSetup.Left; }
            set
            {
                lSetup.Left = value;
                FitWidth();
            }
        }
        #endregion

        #region Методы
        /// <summary>
        /// A label of fixed size that wraps its text at maxWidth.
        /// </summary>
        private Label CreateLabel(string name, string text, Font font, Color color, int maxWidth)
        {
            Label label = new Label();
            label.Name = name;
            label.AutoSize = false;
            label.Text = text ?? string.Empty;
            label.Font = font;
            label.ForeColor = color;
            label.BackColor = Color.Transparent;
            label.Size = TextRenderer.MeasureText(label.Text, font, new Size(maxWidth, 0), TextFormatFlags.WordBreak);
            return label;
        }

        /// <summary>
        /// The link is there for an item with kids, and in edit mode also for an editable group
        /// right under the root, which may still be empty.
        /// </summary>
        private void ShowSetupLink()
        {
            bool editableGroup = _item.IsEditable && _item.Parent != null && _item.Parent.Parent == null;
            lSetup.Visible = (_item.Kids != null && _item.Kids.Count > 0) || (_isEditMode && editableGroup);
        }

        private void FitWidth()
        {
            Width = Math.Max(lDescr.Right, lSetup.Left + lSetup.PreferredWidth) + COLUMN_SPACING;
        }
        #endregion

        #region События
        private void fsState_CheckedChanged(object sender, EventArgs e)
        {
            _item.CheckWithKids(fsState.State == SwitchState.On);
        }

        private void lSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (SwitchSet form = new SwitchSet(_item, _isEditMode))
            {
                form.ShowDialog();
            }

            SetupLinkClicked?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
