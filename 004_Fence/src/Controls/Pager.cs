using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fence.Controls
{
    /// <summary>
    /// Arguments of a page change.
    /// </summary>
    public class PageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The page chosen, from 1.
        /// </summary>
        public int PageNumber { get; private set; }

        public PageChangedEventArgs(int pageNumber)
        {
            PageNumber = pageNumber;
        }
    }

    /// <summary>
    /// Page links "Страницы: 1 2 3" for a paged list. Pages count from 1. PageChanged is raised
    /// when the user picks a page, not when code sets PageNumber. With a single page nothing is
    /// shown.
    /// </summary>
    public class Pager : UserControl
    {
        private const int LINK_SPACING = 6;

        #region Служебные переменные
        private int _itemsCount;
        private int _pageItems = 1;
        private int _pageNumber = 1;
        #endregion

        /// <summary>
        /// Raised when the user picks another page.
        /// </summary>
        public event EventHandler<PageChangedEventArgs> PageChanged;

        #region Свойства
        /// <summary>
        /// Number of items in the list.
        /// </summary>
        public int ItemsCount
        {
            get { return _itemsCount; }
            set
            {
                _itemsCount = value;
                DrawLinks();
            }
        }

        /// <summary>
        /// Number of items on a page.
        /// </summary>
        public int PageItems
        {
            get { return _pageItems; }
            set
            {
                _pageItems = value;
                DrawLinks();
            }
        }

        /// <summary>
        /// Current page, from 1.
        /// </summary>
        public int PageNumber
        {
            get { return _pageNumber; }
            set
            {
                _pageNumber = value;
                DrawLinks();
            }
        }

        /// <summary>
        /// Number of pages: 12 items by 5 give 3.
        /// </summary>
        private int PageCount
        {
            get { return _pageItems > 0 ? (_itemsCount + _pageItems - 1) / _pageItems : 1; }
        }
        #endregion

        #region Методы
        /// <summary>
        /// Rebuilds the links: the current page is plain bold text, the others are links.
        /// </summary>
        private void DrawLinks()
        {
            SuspendLayout();
            while (Controls.Count > 0)
            {
                Controls[0].Dispose();
            }

            if (PageCount > 1)
            {
                int left = 0;
                left = AddLabel(new Label { Text = "Страницы:" }, left);
                for (int page = 1; page <= PageCount; page++)
                {
                    if (page == _pageNumber)
                    {
                        left = AddLabel(new Label { Text = page.ToString(), Font = new Font(Font, FontStyle.Bold) }, left);
                    }
                    else
                    {
                        LinkLabel link = new LinkLabel { Text = page.ToString(), Tag = page, LinkColor = Color.FromArgb(45, 62, 123) };
                        link.LinkClicked += link_LinkClicked;
                        left = AddLabel(link, left);
                    }
                }
            }
            ResumeLayout();
        }

        private int AddLabel(Label label, int left)
        {
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.Location = new Point(left, 0);
            Controls.Add(label);
            return left + label.PreferredWidth + LINK_SPACING;
        }
        #endregion

        #region События
        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The links are rebuilt after the click has finished, as the clicked one goes away.
            int page = (int)((LinkLabel)sender).Tag;
            BeginInvoke(new Action(() =>
            {
                PageNumber = page;
                PageChanged?.Invoke(this, new PageChangedEventArgs(page));
            }));
        }
        #endregion
    }
}
