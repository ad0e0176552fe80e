// Stand-in for the Telerik WinForms controls, which no registry here serves: the form, text box,
// label, button, radio button, drop-down list, waiting bar and tree view, each built on its
// System.Windows.Forms counterpart. Theme, animation and shape properties have no effect.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls
{
    /// <summary>The root element of a Rad control; its shape setting has no effect.</summary>
    public class RootRadElement
    {
        public bool ApplyShapeToControl { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadForm : Form, ISupportInitialize
    {
        private readonly RootRadElement rootElement = new RootRadElement();

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get { return rootElement; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadButton : Button, ISupportInitialize
    {
        public RadButton()
        {
            BackColor = SystemColors.Control;
        }

        public ContentAlignment ImageAlignment
        {
            get { return ImageAlign; }
            set { ImageAlign = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A radio button whose check state is a ToggleState; it raises ToggleStateChanged whenever
    /// the state changes, also when set in code. Buttons on one parent exclude each other.
    /// </summary>
    public class RadRadioButton : RadioButton, ISupportInitialize
    {
        public event StateChangedEventHandler ToggleStateChanged;

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public ToggleState ToggleState
        {
            get { return Checked ? ToggleState.On : ToggleState.Off; }
            set { Checked = value == ToggleState.On; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && Parent != null)
            {
                foreach (RadioButton other in Parent.Controls.OfType<RadioButton>())
                {
                    if (other != this)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
            if (ToggleStateChanged != null)
                ToggleStateChanged(this, new StateChangedEventArgs(ToggleState));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>An item of a RadDropDownList: the shown Text and a Value.</summary>
    public class RadListDataItem
    {
        public RadListDataItem() { }

        public RadListDataItem(string text)
        {
            Text = text;
        }

        public RadListDataItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        internal RadDropDownList Owner { get; set; }
        public string Text { get; set; }
        public object Value { get; set; }

        /// <summary>Setting it to true selects the item in its list.</summary>
        public bool Selected
        {
            get { return Owner != null && Owner.SelectedItem == this; }
            set
            {
                if (Owner == null)
                    return;
                if (value)
                    Owner.SelectedItem = this;
                else if (Selected)
                    Owner.SelectedItem = null;
            }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>The items of a RadDropDownList, kept in step with the shown combo box.</summary>
    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        private readonly RadDropDownList owner;

        internal RadListDataItemCollection(RadDropDownList owner)
        {
            this.owner = owner;
        }

        public void Add(string text)
        {
            Add(new RadListDataItem(text));
        }

        /// <summary>Whether an item has exactly this text.</summary>
        public bool Contains(string text)
        {
            return this.Any(i => i.Text == text);
        }

        protected override void InsertItem(int index, RadListDataItem item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.Combo.Items.Insert(index, item);
        }

        protected override void SetItem(int index, RadListDataItem item)
        {
            item.Owner = owner;
            base.SetItem(index, item);
            owner.Combo.Items[index] = item;
        }

        protected override void RemoveItem(int index)
        {
            owner.Combo.Items.RemoveAt(index);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            owner.Combo.Items.Clear();
            base.ClearItems();
        }
    }

    /// <summary>
    /// A drop-down list shown as a combo box: editable (DropDown) or pick-only (DropDownList).
    /// </summary>
    public class RadDropDownList : Control, ISupportInitialize
    {
        internal readonly ComboBox Combo = new ComboBox();

        public RadDropDownList()
        {
            Items = new RadListDataItemCollection(this);
            Combo.Dock = DockStyle.Top;
            Combo.SizeChanged += (s, e) => Height = Combo.Height;
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, new PositionChangedEventArgs(Combo.SelectedIndex));
            };
            Combo.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(Combo);
        }

        public event PositionChangedEventHandler SelectedIndexChanged;

        public RadListDataItemCollection Items { get; private set; }

        public RadDropDownStyle DropDownStyle
        {
            get { return Combo.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { Combo.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public RadListDataItem SelectedItem
        {
            get { return Combo.SelectedItem as RadListDataItem; }
            set { Combo.SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        /// <summary>
        /// The text shown; in a DropDownList only an item's text can be shown, so setting it
        /// selects the item with that text, or none.
        /// </summary>
        public override string Text
        {
            get { return Combo.Text; }
            set
            {
                if (Combo.DropDownStyle == ComboBoxStyle.DropDownList)
                    SelectedItem = Items.FirstOrDefault(i => i.Text == value);
                else
                    Combo.Text = value;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A marquee bar that moves once StartWaiting is called.</summary>
    public class RadWaitingBar : ProgressBar, ISupportInitialize
    {
        public WaitingBarStyles WaitingStyle { get; set; }

        public void StartWaiting()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A tree view of RadTreeNodes; nodes are found by Name through Nodes[name].</summary>
    public class RadTreeView : TreeView, ISupportInitialize
    {
        public bool AllowPlusMinusAnimation { get; set; }
        public int SpacingBetweenNodes { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A tree node whose check box is the TreeNode's own, so Checked and the shown box agree;
    /// an indeterminate CheckState shows unchecked. Image is kept; ImageKey picks the shown one.
    /// </summary>
    public class RadTreeNode : TreeNode
    {
        public Image Image { get; set; }
        public CheckType CheckType { get; set; }

        public ToggleState CheckState
        {
            get { return Checked ? ToggleState.On : ToggleState.Off; }
            set { Checked = value == ToggleState.On; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }
    }
}
