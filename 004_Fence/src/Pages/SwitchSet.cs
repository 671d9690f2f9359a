/*
 * Shows one switch's child items as a paged list and, in edit mode, lets the user add, edit or
 * delete them. The form works on a clone of the root element (_rootElementWork) and copies its
 * children back into the original (_rootElementInitial) only when the form closes after the OK
 * button. DrawItems rebuilds every item control for the current page and recomputes all positions
 * and the form size, so every handler that changes data, page or mode ends by calling it. Edit and
 * delete act on the item whose radio button is checked; radio buttons exist only in edit mode.
 */
namespace Fence.Pages {
    using System;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;
    using Fence.Controls;
    using Fence.Engine.Entities;
    using Fence.Engine.Modules;
    using Fence.Properties;

    public partial class SwitchSet : Fence.Controls.FenceForm {

        protected bool _isEditMode;

        /// <summary>
        /// Gets or sets is edit mode used
        /// </summary>
        public bool IsEditMode {
            get { return _isEditMode; }
            set { _isEditMode = value; }
        }

        /// <summary>
        /// Items per page for the slicing in DrawItems; the designer sets pager.PageItems to the
        /// same 6, and DrawItems uses both, so they must stay equal.
        /// </summary>
        protected int _itemsPerPage;
        /// <summary>
        /// Set only by bOK_Click; SwitchSet_FormClosing copies the work children back only when it
        /// is true, so closing any other way discards them.
        /// </summary>
        protected bool _commit;
        protected SwitchItemInfo _rootElementInitial;
        protected SwitchItemInfo _rootElementWork;
        protected const int PARENT_X_OFFSET = 5;
        protected const int PARENT_Y_OFFSET = 26;
        protected const int TITLE_OFFSET_Y = 40;
        protected const int P_ELEMENTS_OFFSET_Y = 15;
        protected const int PAGER_Y_OFFSET = 15;
        protected const int B_OK_Y_OFFSET = 25;
        protected const int FORM_Y_OFFSET = 45;
        protected const int B_OK_X_OFFSET = 20;
        protected const int ITEM_HEIGHT = 36;
        /// <summary>
        /// Largest bottom edge the element panel has reached; DrawItems only ever raises it, so the
        /// pager, buttons and form height never move up on a redraw.
        /// </summary>
        protected int _controlsBottom;

        /// <summary>
        /// Инициализация класса <see cref="SwitchSet"/>
        /// </summary>
        public SwitchSet(bool isEditMode) {
            this._isEditMode = isEditMode;
            this.InitializeComponent();
            // A DialogResult on bOK (it is the CancelButton) makes Mono raise FormClosing before
            // bOK_Click sets the commit flag; without it bOK_Click closes the form itself.
            this.bOK.DialogResult = DialogResult.None;

            // Checked is set before the handler is attached, so this assignment does not run
            // DrawItems before the second constructor has set _rootElementWork.
            this.cbEditMode.Checked = this._isEditMode;
            this.cbEditMode.CheckedChanged += new System.EventHandler(this.cbEditMode_CheckedChanged);

            _itemsPerPage = 6;
            pager.PageNumber = 1;

            // Any open SwitchSet found in OpenForms gives its position; this form is offset from
            // it by 5 and 26 pixels. Only a positive Left switches to manual placement; otherwise
            // the form is centred on its parent.
            var pLeft = 0;
            var pTop = 0;
            // opened forms exclude current form
            foreach (Form child in Application.OpenForms)
                if ((child as SwitchSet) != null) {
                    pLeft = child.Left;
                    pTop = child.Top;
                }

            // form parameters
            if (pLeft > 0) {
                StartPosition = FormStartPosition.Manual;
                Left = pLeft + PARENT_X_OFFSET;
                Top = pTop + PARENT_Y_OFFSET;
            } else
                StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Инициализация класса <see cref="SwitchSet"/>
        /// </summary>
        /// <param name="RootElement">Корневой элемент переключателя</param>
        public SwitchSet(SwitchItemInfo RootElement, bool isEditMode)
            : this(isEditMode) {
            // A root with a null Kids list is rejected, because the pager and DrawItems read
            // Kids.Count.
            if (RootElement.Kids == null)
                throw new Exception(Resources.S200200);

            _rootElementInitial = RootElement;
            UpdateRootElement();

            this.lTitle.Text = $"{_rootElementWork.Title}:";

            // Without a description the label is hidden and the title moves down to y = 40;
            // DrawItems places the element panel below lTitle.Bottom, so this move shifts the
            // whole list.
            if (String.IsNullOrEmpty(_rootElementWork.Description)) {
                this.lDesc.Visible = false;
                this.lTitle.Top = TITLE_OFFSET_Y;
            } else {
                this.lDesc.Text = _rootElementWork.Description.Replace(Environment.NewLine, " ");
                this.lDesc.Visible = true;
            }

            this.Text = _rootElementWork.GetFullPath(" / ");

            DrawItems();
        }

        private void UpdateRootElement() {
            // Rebuilds the work copy from the initial root and resets the pager count. It must run
            // before DrawItems, which reads _rootElementWork.
            _rootElementWork = (SwitchItemInfo)_rootElementInitial.Clone();
            pager.ItemsCount = _rootElementWork.Kids.Count;
        }

        /// <summary>
        /// The override is empty, so whatever the base form runs for its close button is not run
        /// here.
        /// </summary>
        protected override void ButtonCloseClick() {
            // do nothing
        }

        /// <summary>
        /// Отрисовка элементов
        /// </summary>
        protected void DrawItems() {
            this.SuspendLayout();

            pElements.Controls.Clear();

            var visibleCount = 0;
            var controlsTop = 0;
            int maxHeight = 0, maxTypeWidth = 0, maxDescrWidth = 0;


            // дополнительная ширина для режима редактирования
            if (_isEditMode) {
                // Edit mode is wider to make room for the radio column at x = 15.
                pElements.Width = 810;        // контейнер элементов
                this.Width = 810;            // окно
            } else {
                pElements.Width = 780;
                this.Width = 786;
            }

            // After a delete empties the last page, it steps back one page. Example: 6 children,
            // page 2, 6 per page gives start index 6 >= 6, so the page drops to 1. Only one step
            // back is taken.
            if (((pager.PageNumber - 1) * _itemsPerPage >= _rootElementWork.Kids.Count) && (pager.PageNumber > 1))
                pager.PageNumber--;

            //radio
            for (var i = (pager.PageNumber - 1) * _itemsPerPage;
                     i < (pager.PageNumber * _itemsPerPage) && i < _rootElementWork.Kids.Count;
                     i++) {
                if (_isEditMode) {
                    // Each radio button is added just before its item and carries that item's data
                    // in Tag, which rb_Click and GetSelectedItem read.
                    var rb = new KryptonRadioButton {
                        Tag = _rootElementWork.Kids[i],
                        Top = controlsTop + 12,
                        Text = string.Empty,
                        Left = 15
                    };
                    rb.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
                    rb.Click += new EventHandler(rb_Click);
                    pElements.Controls.Add(rb);
                }

                //item
                var ic = new SwitchItem(_rootElementWork.Kids[i]) {
                    Top = controlsTop,
                    IsEditMode = _isEditMode
                };


                // определим макс. ширину типа и описания
                if (maxTypeWidth < ic.TypeWidth)
                    maxTypeWidth = ic.TypeWidth;

                if (maxDescrWidth < ic.DescrWidth)
                    maxDescrWidth = ic.DescrWidth;

                // в режиме редактирования
                if (_isEditMode) {
                    // Item starts at 15 + 30 = 45, to the right of the radio button at 15.
                    ic.Left = 15 + (2 * 15);
                }

                ic.SetupLinkClicked += new System.EventHandler<System.EventArgs>(this.ctl_SetupLinkClicked);
                pElements.Controls.Add(ic);

                controlsTop += ic.Height;


                // определим, сколько высота макс. элемента
                if (maxHeight < ic.Height)
                    maxHeight = ic.Height;

                visibleCount++;
            }

            // With more children than one page holds, the panel keeps the height of a full page,
            // so the layout does not jump between pages. Otherwise it fits the visible rows, using
            // the tallest row's height for each.
            pElements.Size = new System.Drawing.Size(pElements.Width, (_rootElementWork.Kids.Count > pager.PageItems) ? maxHeight * pager.PageItems : maxHeight * visibleCount);
            pElements.Top = lTitle.Bottom + P_ELEMENTS_OFFSET_Y;
            if (_controlsBottom < pElements.Bottom)
                _controlsBottom = pElements.Bottom;

            // pager
            pager.Top = _controlsBottom + PAGER_Y_OFFSET;
            pager.ItemsCount = _rootElementWork.Kids.Count;

            bOK.Top = _controlsBottom + B_OK_Y_OFFSET;


            // файловые расширения
            bEdit.Visible = bAdd.Visible = bDelete.Visible = _isEditMode;
            if (_isEditMode) {
                pHeader.StateCommon.Color1 = System.Drawing.Color.FromArgb(255, 255, 224);
                // With more than one page of children, all four buttons sit below the pager.
                // Otherwise the edit buttons line up with bOK.
                if (_rootElementWork.Kids.Count > _itemsPerPage)
                    bAdd.Top = bOK.Top = bDelete.Top = bEdit.Top = pager.Bottom;
                else
                    bAdd.Top = bDelete.Top = bEdit.Top = _controlsBottom + B_OK_Y_OFFSET;
            } else
                pHeader.StateCommon.Color1 = System.Drawing.Color.White;

            // fill types and decriptions
            int top = 0;
            // Second pass: every row is placed at a multiple of maxHeight, and the description and
            // link columns are aligned. Example: type widths 40 and 70 give DescrLeft = TypeLeft +
            // 80 for both rows.
            for (var i = 0; i < pElements.Controls.Count; i++) {
                if (pElements.Controls[i] is SwitchItem) {
                    pElements.Controls[i].Top = top;
                    (pElements.Controls[i] as SwitchItem).DescrLeft = (pElements.Controls[i] as SwitchItem).TypeLeft + maxTypeWidth + 10;
                    (pElements.Controls[i] as SwitchItem).LinkLeft = (pElements.Controls[i] as SwitchItem).DescrLeft + maxDescrWidth + 10;
                    top += maxHeight;
                }
                if (this._isEditMode && pElements.Controls[i] is KryptonRadioButton) {
                    // At this point top is still the offset of the item that follows, because each
                    // radio button precedes its item in Controls; so the button lines up 12 pixels
                    // below that item's top.
                    pElements.Controls[i].Top = top + 12;
                }
            }

            // default buttons
            bOK.Left = this.Width - bOK.Width - B_OK_X_OFFSET;
            // The form height follows bOK, so it grows or shrinks with the bottom row of buttons.
            this.Height = bOK.Bottom + FORM_Y_OFFSET;

            this.ResumeLayout();
        }

        private void ctl_SetupLinkClicked(object sender, System.EventArgs e) {
            DrawItems();
        }

        private void rb_Click(object sender, EventArgs e) {
            var it = (sender as KryptonRadioButton).Tag as SwitchItemInfo;
            // Edit and delete are enabled only for an editable item; the selection is lost on
            // every redraw, which is why other handlers disable these buttons again.
            bDelete.Enabled = bEdit.Enabled = it.IsEditable;
        }

        private void bOK_Click(object sender, EventArgs e) {
            _commit = true;
            Close();
        }

        private void pager_PageChanged(object sender, PageChangedEventArgs e) {
            // The redraw replaces the radio buttons, so no item stays selected.
            bDelete.Enabled = false;
            bEdit.Enabled = false;
            DrawItems();
        }

        private void cbEditMode_CheckedChanged(object sender, EventArgs e) {
            _isEditMode = cbEditMode.Checked;
            DrawItems();
        }

        /// <summary>
        /// Добавление элемента
        /// </summary>
        private void bAdd_Click(object sender, EventArgs e) {
            var commit = false;
            // Only download-file switches can be added to. The download root itself gets a group
            // editor; any other root gets an extension editor for that root. A redraw happens only
            // if the dialog returns an item or an extension.
            if (_rootElementWork.ItemType == SwitchItemType.DownloadFiles) {
                if (_rootElementInitial.Equals(AppData.DownloadFilesRoot)) {
                    using (var dlg = new SwitchEditor()) {
                        dlg.ShowDialog();
                        if (dlg.Item != null)
                            commit = true;
                    }
                } else {
                    using (var dlg = new FileTypeSwitchEditor(_rootElementInitial)) {
                        dlg.ShowDialog();
                        if (dlg.Extension != null)
                            commit = true;
                    }
                }
            }
            if (commit) {
                // Rebuilds the work copy from the initial root, then redraws.
                UpdateRootElement();
                DrawItems();
            }
        }

        /// <summary>
        /// Редактирование элемента
        /// </summary>
        private void bEdit_Click(object sender, EventArgs e) {
            var item = GetSelectedItem();
            var commit = false;
            // Does nothing when no radio button is checked. The editor chosen depends on whether
            // the item's parent is the download root, as in bAdd_Click. Unlike an add, the work
            // copy is redrawn without rebuilding it.
            if (item != null && item.ItemType == SwitchItemType.DownloadFiles) {
                if (item.Parent.Equals(AppData.DownloadFilesRoot)) {
                    using (var dlg = new SwitchEditor(item)) {
                        dlg.ShowDialog();
                        if (dlg.IsItemChanged)
                            commit = true;
                    }
                } else {
                    using (var dlg = new FileTypeSwitchEditor(item.Parent, item)) {
                        dlg.ShowDialog();
                        if (dlg.IsItemChanged)
                            commit = true;
                    }
                }
            }
            if (commit) {
                bDelete.Enabled = bEdit.Enabled = false;
                DrawItems();
            }
        }

        /// <summary>
        /// Удаление элемента
        /// </summary>
        private void bDelete_Click(object sender, EventArgs e) {
            var item = GetSelectedItem();
            var commit = false;
            if (item != null && item.ItemType == SwitchItemType.DownloadFiles) {
                // A child of the download root is removed as a file group; any other item is
                // removed as a file extension.
                if (item.Parent.Equals(AppData.DownloadFilesRoot)) {
                    AppData.GetFilter().DeleteFileGroup(item);
                    commit = true;
                } else {
                    AppData.GetFilter().DeleteFileExtension(item);
                    commit = true;
                }
            }
            if (commit) {
                // The filter took the item out of the work copy only; the initial root loses it
                // too, or the next re-clone (after an add) brings it back.
                _rootElementInitial.Kids.RemoveAll(kid => kid.Id == item.Id);
                bDelete.Enabled = bEdit.Enabled = false;
                DrawItems();
            }
        }

        private SwitchItemInfo GetSelectedItem() {
            // Returns the tag of the first checked radio button, or null when none is checked,
            // which includes every case outside edit mode.
            foreach (var c in pElements.Controls) {
                if (c is KryptonRadioButton)
                    if ((c as KryptonRadioButton).Checked)
                        return (c as KryptonRadioButton).Tag as SwitchItemInfo;

            }
            return null;
        }

        private void CommitSwitch(SwitchItemInfo main, SwitchItemInfo work) {
            // Replaces the main children with the work children in the same order.
            main.Kids.Clear();
            for (var i = 0; i < work.Kids.Count; i++) {
                main.Kids.Add(work.Kids[i]);
            }
        }

        private void SwitchSet_FormClosing(object sender, FormClosingEventArgs e) {
            if (_commit) {
                CommitSwitch(_rootElementInitial, _rootElementWork);
                // The policy is marked as changed only when it is not read-only.
                if (!(AppData.SelectedPolicy.ReadOnly))
                    AppData.SelectedPolicyChanged = _commit;
            }
        }

        private void SwitchSet_Load(object sender, EventArgs e) {
            // The edit-mode checkbox is shown only for an editable root under a policy that is not
            // read-only.
            cbEditMode.Visible = _rootElementWork.IsEditable && !(AppData.SelectedPolicy.ReadOnly);
        }
    }
}
