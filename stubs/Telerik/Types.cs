// Stand-in for the Telerik WinForms controls, which no registry here serves: the enums, event
// arguments, delegates and the theme component that the wizard's files name.
using System;
using System.ComponentModel;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    public enum RadDropDownStyle { DropDown, DropDownList }

    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }

    public enum WaitingBarStyles { Indeterminate, Throbber, Dash }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>Theme component; themes have no effect here.</summary>
    public class Office2010BlueTheme : Component
    {
    }
}

namespace Telerik.WinControls.UI.Data
{
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }
}

namespace Telerik.WinControls.UI
{
    public enum CheckType { None, CheckBox, RadioButton }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState toggleState)
        {
            ToggleState = toggleState;
        }

        public ToggleState ToggleState { get; private set; }
    }

    public delegate void SelectedPageChangingEventHandler(object sender, SelectedPageChangingEventArgs e);

    public class SelectedPageChangingEventArgs : CancelEventArgs
    {
        public SelectedPageChangingEventArgs(WizardPage selectedPage, WizardPage nextPage)
        {
            SelectedPage = selectedPage;
            NextPage = nextPage;
        }

        public WizardPage SelectedPage { get; private set; }
        public WizardPage NextPage { get; private set; }
    }

    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);

    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(WizardPage selectedPage)
        {
            SelectedPage = selectedPage;
        }

        public WizardPage SelectedPage { get; private set; }
    }
}
