/*
 * Models a tree of settings switches: each node has an id, title, type and kids, plus a link back
 * to its parent. A leaf's state comes from _isChecked, and an inner node's state is aggregated
 * recursively from its kids, giving Unset when they disagree. CheckWithKids pushes a value down
 * the subtree. SaveInitialState and SwitchChanged track changes since a snapshot. The Clone
 * overloads deep-copy a subtree and link each copied kid to its new parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Fence.Properties;

namespace Fence.Engine.Entities
{
    /// <summary>
    /// Состояние переключателя.
    /// Для элемента переключателя определяется на основании состояния
    /// дочерних элементов.
    /// </summary>
    public enum SwitchState
    {
        On,
        Off,
        /// <summary>
        /// Also returned by an inner node whose kids disagree.
        /// </summary>
        Unset
    }

    /// <summary>
    /// Описание ветки параметров чашки переключателя (окна с закладками).
    /// </summary>
    public class SwitchItemInfo : ICloneable
    {
        protected int _id;
        protected string _title;
        protected string _description;
        protected SwitchItemType _itemType;

        /// <summary>
        /// Created empty by every constructor; the Kids setter can replace it.
        /// </summary>
        protected List<SwitchItemInfo> _kids;
        protected SwitchItemInfo _parent;

        protected bool _isChecked;
        protected bool _isEditable;

        /// <summary>
        /// Null until SaveInitialState runs, and SwitchChanged reports true while it is null.
        /// </summary>
        protected bool? m_bInitialState;

        /// <summary>
        /// Compares identifying fields and the parent by reference, not kids or checked state; obj
        /// must be a SwitchItemInfo, since the direct cast throws for other types and a null obj
        /// throws on field access.
        /// </summary>
        public override bool Equals(object obj)
        {
            var _obj = (SwitchItemInfo)obj;
            return _id == _obj._id &&
                _title == _obj._title &&
                _description == _obj._description &&
                _itemType == _obj._itemType &&
                _parent == _obj._parent &&
                _isEditable == _obj._isEditable;
        }

        public override int GetHashCode()
        {
            // Equal items have equal ids, so they land in the same hash bucket.
            return _id.GetHashCode();
        }

        /// <summary>
        /// Идентификатор элемента.
        /// </summary>
        public virtual int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Заголовок описания.
        /// </summary>
        public virtual string Title
        {
            [DebuggerStepThrough]
            get { return _title; }
            [DebuggerStepThrough]
            set { _title = value; }
        }

        /// <summary>
        /// Описание элемента.
        /// </summary>
        public virtual string Description
        {
            [DebuggerStepThrough]
            get
            {
                if (_itemType == SwitchItemType.DownloadFiles)
                {
                    // Only for a DownloadFiles node directly under a root: the text is built from
                    // kid titles, e.g. "exe, zip", cut to 40 characters plus "..." when longer, or
                    // a resource text when there are no kids.
                    if (Parent != null && Parent.Parent == null)
                    {
                        if (Kids.Count == 0) return Resources.S901905;
                        string result = string.Empty;
                        foreach (SwitchItemInfo kid in _kids)
                        {
                            result += string.IsNullOrEmpty(result) ? kid.Title : ", " + kid.Title;
                        }
                        if (result.Length > 40) result = result.Substring(0, 40) + "...";
                        return result;
                    }
                    else return _description;
                }
                return _description;
            }
            [DebuggerStepThrough]
            set { _description = value; }
        }

        public virtual SwitchItemType ItemType
        {
            [DebuggerStepThrough]
            get { return _itemType; }
            [DebuggerStepThrough]
            set { _itemType = value; }
        }

        /// <summary>
        /// Родитель.
        /// </summary>
        public virtual SwitchItemInfo Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// Дочерние описатели.
        /// </summary>
        public virtual List<SwitchItemInfo> Kids
        {
            [DebuggerStepThrough]
            get { return _kids; }
            [DebuggerStepThrough]
            set { _kids = value; }
        }

        /// <summary>
        /// Состояние контрола.
        /// Если описатель не имеет дочерних элементов, то состояние
        /// определяется на основе свойства IsChecked.
        /// Если описатель имеет дочерние элементы, то состояние
        /// определяется на основании состояния дочерних элементов.
        /// Метод, аналогичный State, является рекурсивным
        /// для всех дочерних элементов.
        /// </summary>
        public virtual SwitchState State
        {
            [DebuggerStepThrough]
            get
            {
                // A DownloadFiles node directly under a root with no kids reports Unset instead of
                // the Off a plain empty leaf would give.
                if (_itemType == SwitchItemType.DownloadFiles && Parent != null && Parent.Parent == null && _kids.Count == 0) return SwitchState.Unset;

                if (_kids == null || _kids.Count == 0)
                {
                    if (!_isChecked) return SwitchState.Off;
                    return SwitchState.On;
                }
                // Starts as Unset and takes the first kid's state; a kid that disagrees, or any
                // Unset kid, returns Unset at once. Kids On, On give On; kids On, Off give Unset
                // at the second kid.
                SwitchState result = SwitchState.Unset;
                foreach (SwitchItemInfo kid in _kids)
                {
                    switch (kid.State)
                    {
                        case SwitchState.On:
                            if (result == SwitchState.Unset) result = SwitchState.On;
                            else if(result == SwitchState.Off) return SwitchState.Unset;
                            break;
                        case SwitchState.Off:
                            if (result == SwitchState.Unset) result = SwitchState.Off;
                            else if (result == SwitchState.On) return SwitchState.Unset;
                            break;
                        case SwitchState.Unset: return SwitchState.Unset;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Признак включения контрола.
        /// </summary>
        public virtual bool IsChecked
        {
            [DebuggerStepThrough]
            get { return _isChecked; }
        }

        public virtual bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        /// <summary>
        /// True if any direct kid is On or Unset; a leaf answers with its own IsChecked.
        /// </summary>
        public virtual bool HaveCheckedKids
        {
            get
            {
                if (_kids.Count > 0)
                {
                    foreach (SwitchItemInfo kid in _kids)
                    {
                        SwitchState kidState = kid.State;
                        if (kidState == SwitchState.On || kidState == SwitchState.Unset) return true;
                    }
                    return false;
                }
                else return IsChecked;
            }
        }

        /// <summary>
        /// Mirror of HaveCheckedKids: true if any kid is Off or Unset, and a leaf answers with
        /// !IsChecked.
        /// </summary>
        public virtual bool HaveUncheckedKids
        {
            get
            {
                if (_kids.Count > 0)
                {
                    foreach (SwitchItemInfo kid in _kids)
                    {
                        SwitchState kidState = kid.State;
                        if (kidState == SwitchState.Off || kidState == SwitchState.Unset) return true;
                    }
                    return false;
                }
                else return !IsChecked;
            }
        }

        /// <summary>
        /// Флаг указывает на изменения состояния данного объекта.
        /// </summary>
        public virtual bool SwitchChanged
        {
            get
            {
                if (!m_bInitialState.HasValue) return true;
                // Compares the snapshot with the current _isChecked of this node only; changes in
                // kids do not affect the result.
                return m_bInitialState != _isChecked;
            }
        }

        public SwitchItemInfo(int Id, string Title, SwitchItemInfo Parent)
            : this(SwitchItemType.Casual, Id, Title, string.Empty, Parent) { }

        public SwitchItemInfo(int Id, string Title, string Description, SwitchItemInfo Parent)
            : this(SwitchItemType.Casual, Id, Title, Description, Parent) { }

        /// <summary>
        /// The root constructor: Id 0 and no parent; a root of type Casual is refused, so every
        /// root has a specific type.
        /// </summary>
        public SwitchItemInfo(SwitchItemType ItemType, string Title, string Description)
            : this(ItemType, 0, Title, Description, null)
        {
            if (ItemType == SwitchItemType.Casual)
            {
                throw new Exception("Корневной элемент переключатель не может быть типа Casual.");
            }
        }

        public SwitchItemInfo(SwitchItemType ItemType, int Id, string Title, string Description, SwitchItemInfo Parent)
        {
            _kids = new List<SwitchItemInfo>();
            _itemType = ItemType;
            _id = Id;
            _title = Title;
            _description = Description;
            _parent = Parent;
        }

        /// <summary>
        /// Depth-first, visiting a node before its kids; with duplicate ids the first one found in
        /// that order is returned.
        /// </summary>
        public virtual SwitchItemInfo FindById(int Id)
        {
            if (_id == Id) return this;
            if (Kids != null && Kids.Count > 0)
            {
                foreach (SwitchItemInfo kid in Kids)
                {
                    SwitchItemInfo temp = kid.FindById(Id);
                    if (temp != null) return temp;
                }
            }
            return null;
        }

        /// <summary>
        /// Получение полного пути ветки (заголовки, соединённые разделителями).
        /// </summary>
        /// <param name="Separator">Разделитель заголовков.</param>
        /// <returns>Строка, содержащая заголовки веток, через заданные разделители.</returns>
        public virtual string GetFullPath(string Separator)
        {
            // Walks up to the root, prepending titles: a root "A", its kid "B" and "C" below that,
            // with separator " / ", give "A / B / C".
            string result = Title;
            SwitchItemInfo temp = this;
            while (temp.Parent != null)
            {
                result = temp.Parent.Title + Separator + result;
                temp = temp.Parent;
            }
            return result;
        }

        public virtual void Check(bool Checked)
        {
            _isChecked = Checked;
        }

        public virtual void CheckWithKids(bool Checked)
        {
            // Kids are set before this node, each through its own virtual CheckWithKids, so
            // overriding subclasses handle their own storage.
            if (_kids != null && _kids.Count > 0)
            {
                for (int i = 0; i < _kids.Count; i++)
                {
                    _kids[i].CheckWithKids(Checked);
                }
            }
            _isChecked = Checked;
        }

        public virtual void SaveInitialState()
        {
            // Snapshots this node only; kids keep their own snapshots.
            m_bInitialState = _isChecked;
        }

        /// <summary>
        /// Deep copy under the given parent; each kid is copied through its virtual Clone(parent),
        /// so subclasses such as PostQueryItemInfo are recreated as their own type.
        /// </summary>
        public virtual object Clone(SwitchItemInfo parent)
        {
            SwitchItemInfo clone = new SwitchItemInfo(_itemType, _id, _title, _description, parent);
            clone._isChecked = _isChecked;
            clone._isEditable = _isEditable;
            clone.m_bInitialState = m_bInitialState;
            List<SwitchItemInfo> childList = new List<SwitchItemInfo>();
            if (_kids != null)
            {
                foreach (SwitchItemInfo child in _kids)
                {
                    childList.Add((SwitchItemInfo)child.Clone(clone));
                }
            }
            clone.Kids = childList;

            return clone;
        }

        /// <summary>
        /// Создает копию его массива и всех его элементов
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The top copy keeps the original's parent reference, so under Equals it compares
            // equal to the original.
            SwitchItemInfo clone = new SwitchItemInfo(_itemType, _id, _title, _description, Parent);
            List<SwitchItemInfo> childList = new List<SwitchItemInfo>();
            clone._isChecked = _isChecked;
            clone._isEditable = _isEditable;
            clone.m_bInitialState = m_bInitialState;
            if (_kids != null)
            {
                foreach (SwitchItemInfo child in _kids)
                {
                    SwitchItemInfo temp = (SwitchItemInfo)child.Clone(clone);
                    // Re-applies each direct kid's IsChecked through Check, which for a subclass
                    // with its own Check goes to that subclass's storage.
                    temp.Check(child.IsChecked);
                    childList.Add(temp);
                }
            }
            clone.Kids = childList;

            return clone;
        }
    }
}
