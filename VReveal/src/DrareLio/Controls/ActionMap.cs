using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VReveal.Controls
{
    /// <summary>
    /// Binds one menu item and one control into a single command: a shared Click, one check state,
    /// and Enabled and Visible set on both.
    /// </summary>
    public class ActionItem
    {
        public string tag = "";
        /// <summary>
        /// This constructor wires no events, so Click and CheckedChanged are never raised for an
        /// item built with it.
        /// </summary>
        public ActionItem(ToolStripMenuItem menuItem, Control control)
        {
            this.menuItem = menuItem;
            this.control = control;
        }

        /// <summary>
        /// menuItem and control must not be null, because HookEvents subscribes to both right away.
        /// </summary>
        public ActionItem(string tag, ToolStripMenuItem menuItem, Control control)
        {
            this.tag = tag;
            this.menuItem = menuItem;
            this.control = control;
            HookEvents();
        }

        public event EventHandler Click;
        public event EventHandler CheckedChanged;

        /// <summary>
        /// A click on the menu item or on the control is the action's Click. The menu item's check
        /// state leads: a checkable control copies itself into it, and its change is the action's
        /// CheckedChanged.
        /// </summary>
        private void HookEvents()
        {
            // One handler serves both sources and passes the ActionItem as sender, not the clicked
            // object.
            EventHandler click = delegate(object sender, EventArgs e) { if (Click != null) Click(this, e); };
            menuItem.Click += click;
            control.Click += click;
            menuItem.CheckedChanged += delegate(object sender, EventArgs e)
            {
                Checked = menuItem.Checked;
                if (CheckedChanged != null) CheckedChanged(this, e);
            };
            DraneNia.Skin.Button button = control as DraneNia.Skin.Button;
            if (button != null)
            {
                button.CheckedChanged += delegate { menuItem.Checked = button.Checked; };
            }
        }

        public bool Checked
        {
            get
            {
                return menuItem.Checked;
            }
            set
            {
                menuItem.Checked = value;
                // Only the Skin button is hooked in HookEvents. A CheckBox is set from here, but
                // its own changes do not reach the menu item.
                System.Windows.Forms.CheckBox checkbox = this.control as System.Windows.Forms.CheckBox;
                if (checkbox != null)
                {
                    checkbox.Checked = value;
                }
                else
                {
                    DraneNia.Skin.Button speedButton = control as DraneNia.Skin.Button;
                    if (speedButton != null)
                    {
                        speedButton.Checked = value;
                    }
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return menuItem.Enabled;
            }
            set
            {
                menuItem.Enabled = value;
                this.control.Enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return menuItem.Visible;
            }
            set
            {
                menuItem.Visible = value;
                this.control.Visible = value;
            }
        }

        private ToolStripMenuItem menuItem;
        private System.Windows.Forms.Control control;
    }

    public class ActionMap
    {
        public ActionMap()
        {
        }

        public ActionMap(MenuStrip menuStrip, Control parentControl)
        {
            this.menuStrip = menuStrip;
            this.parentControl = parentControl;
        }

        /// <summary>
        /// Needs the constructor that takes a MenuStrip and a parent control. Both searches include
        /// nested items, and each name must match exactly one.
        /// </summary>
        public void Add(string tag, string menuItemName, string controlName)
        {
            ToolStripItem[] menuItems = menuStrip.Items.Find(menuItemName, true);
            if (menuItems.Length != 1)
            {
                throw new Exception("None or more than one menuItems found for given tag");
            }

            Control[] controls = parentControl.Controls.Find(controlName, true);
            if (controls.Length != 1)
            {
                throw new Exception("None or more than one controls found for given tag");
            }

            // A match that is not a ToolStripMenuItem becomes null and makes the ActionItem
            // constructor throw.
            actionList.Add(new ActionItem(tag, menuItems[0] as ToolStripMenuItem, controls[0]));
        }

        public void Add(string tag, ToolStripMenuItem menuItem, Control control)
        {
            actionList.Add(new ActionItem(tag, menuItem, control));
        }

        /// <summary>
        /// Add does not check tags for duplicates. The first added match wins, and an unknown tag
        /// throws.
        /// </summary>
        public ActionItem Item(string tag)
        {
            foreach (ActionItem item in actionList)
            {
                if (item.tag == tag)
                {
                    return item;
                }
            }
            throw new Exception("No actions found for given tag");
        }

        private MenuStrip menuStrip;
        private Control parentControl;
        private List<ActionItem> actionList = new List<ActionItem>();
    }
}
