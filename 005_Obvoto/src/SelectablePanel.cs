/*
 * A table-layout panel that meets the selectable-control interface with the least possible
 * behaviour. It keeps a selection flag, quietly drops event subscriptions and click callbacks, and
 * answers the interface's position members from the panel's own inherited geometry.
 */
using System.Windows.Forms;
using System.Drawing;

using Obvoto.BaseClasses.UI;

internal sealed class SelectablePanel : AdvancedTableLayoutPanel, ISelectableUserControl
{
    #region Member Variables

    private bool selected;

    #endregion // Member Variables

    #region Constructors

    public SelectablePanel()
    {
    }

    #endregion // Constructors

    #region IUserControl Members

    /// <summary>
    /// The add and remove accessors are empty, so a handler attached here is discarded and the
    /// panel never raises selection or click notifications.
    /// </summary>
    public event ControlSelectionChanged SelectionChanged
    {
        add { }
        remove { }
    }

    public event ControlClicked Clicked
    {
        add { }
        remove { }
    }

    public event ControlClicked DoubleClicked
    {
        add { }
        remove { }
    }

    public bool Selected
    {
        get
        {
            return selected;
        }
        // Setting Selected only stores the flag; it causes no repaint and fires no
        // SelectionChanged.
        set
        {
            this.selected = value;
        }
    }

    public void ControlClicked(object sender, MouseEventArgs e)
    {
    }

    public void ControlDoubleClicked(object sender, MouseEventArgs e)
    {
    }

    #endregion // IUserControl Members

    #region ISelectableUserControl Members

    /// <summary>
    /// These explicit implementations return the inherited control edges, so a caller holding the
    /// interface sees the same values as the panel's own Left, Top, Right and Bottom.
    /// </summary>
    int ISelectableUserControl.Right
    {
        get
        {
            return base.Right;
        }
    }

    int ISelectableUserControl.Left
    {
        get
        {
            return base.Left;
        }
    }

    int ISelectableUserControl.Top
    {
        get
        {
            return base.Top;
        }
    }

    int ISelectableUserControl.Bottom
    {
        get
        {
            return base.Bottom;
        }
    }

    /// <summary>
    /// The base control's bounds.
    /// </summary>
    Rectangle ISelectableUserControl.Bounds
    {
        get
        {
            return base.Bounds;
        }
        // Writing Bounds through the interface moves and resizes the panel itself.
        set
        {
            base.Bounds = value;
        }
    }

    #endregion ISelectableUserControl Members
} // End of Class SelectablePanel : AdvancedTableLayoutPanel, ISelectableUserControl
