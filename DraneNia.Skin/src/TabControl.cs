using System.Drawing;
using System.Windows.Forms;
using System;

namespace DraneNia.Skin
{
	/// <summary>
	/// Skinned tab control: a header of radio-style buttons over a stack of page panels.
	/// </summary>
	public class TabControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.Panel panelPage;

		private Size _itemSize = new Size(100, 18);

		public TabControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets/Sets size of tabs in the TabControl
		/// </summary>
		public Size ItemSize
		{
			get { return _itemSize; }
			set { _itemSize = value; }
		}

		/// <summary>
		/// Background color of the page region
		/// </summary>
		public Color PageBackColor
		{
			get { return panelPage.BackColor; }
			set { panelPage.BackColor = value; }
		}

		/// <summary>
		/// Background image of the page region
		/// </summary>
		public Image PageBackImage
		{
			get { return panelPage.BackgroundImage; }
			set { panelPage.BackgroundImage = value; }
		}

		protected override void OnThemeChanged()
		{
			// Only header children are given the new theme, and they get it before the base
			// handler runs.
			foreach (Control child in panelHeader.Controls)
			{
				if (child is ISkinnedControl)
				{
					(child as ISkinnedControl).Theme = Theme;
				}
			}
			base.OnThemeChanged();
		}

		/// <summary>
		/// Adds a tab to the tab control's header
		/// </summary>
		/// <param name="tabPanel">The panel to be added as a tab</param>
		public void AddTab(Panel tabPanel)
		{
			// See if tabPanel already been added.
			Button tabButton = null;
			// A header button's Tag is its page, and the page's Tag is its button. A panel that
			// already has a button reuses it, and only the page is added again.
			foreach (Control control in panelHeader.Controls)
			{
				if (control.Tag == tabPanel)
				{
					tabButton = control as Button;
				}
			}

			// If no pre-existing tabbed page exists, create it!
			if (tabButton == null)
			{
				// Create and setup the tab button
				tabButton = new Button();

				// NAME
				tabButton.Name = "btn" + tabPanel.Name;
				string ctrlIDName = tabButton.Name;
				int id = 0;

				bool nameExists;
				// Button names are made unique. Example: three panels named "page" give "btnpage",
				// "btnpage_0", "btnpage_1". The scan restarts after each rename because the new
				// name may also clash.
				do
				{
					nameExists = false;
					foreach (Control child in panelHeader.Controls)
						if (child.Name == ctrlIDName)
						{
							nameExists = true;
							// Modify the ctrlname to something else
							ctrlIDName = tabButton.Name + "_" + (id++).ToString();
							break;
						}

				} while (nameExists);
				tabButton.Name = ctrlIDName;

				tabButton.Width = _itemSize.Width;
				tabButton.Height = panelHeader.Height;
				tabButton.CheckOnClick = true;

				// ROLE (GROUP)
				tabButton.RadioButton = true;

				// TEXT
				if (tabPanel.Text == "")
					tabButton.Text = tabButton.Name;
				else
					tabButton.Text = tabPanel.Text;

				// TAG
				tabButton.Tag = tabPanel;

				// APPEARANCE
				tabButton.BackColor = Color.Transparent;
				tabButton.ForeColor = this.ForeColor;
				tabButton.Dock = DockStyle.Left;
				tabButton.Theme = Theme;

				// EVENTS
				tabButton.CheckedChanged += new EventHandler(tabBtn_CheckedChanged);

				// Add button to tab header
				panelHeader.Controls.Add(tabButton);
			}

			// Configure Panel
			tabPanel.Tag = tabButton;
			tabPanel.Dock = DockStyle.Fill;
			tabPanel.BackColor = Color.Transparent;

			// Add panel to container and make it visible.
			panelPage.Controls.Add(tabPanel);

			// Activate the tab
			ActiveTab = tabPanel;
		}

		/// <summary>
		/// Deletes a panel from tab folders list
		/// </summary>
		/// <param name="tabPanel">The panel to delete</param>
		public void RemoveTab(Panel tabPanel)
		{
			if (!panelPage.Controls.Contains(tabPanel))
				return;

			// See if the visible panel to be deleted
			bool isTabVisible = (panelPage.Controls.GetChildIndex(tabPanel) == 0);

			// Get header button by search panel tag
			foreach (Control control in panelHeader.Controls)
			{
				if (control.Tag == tabPanel)
				{
					// Remove the button from the panel
					panelHeader.Controls.Remove(control);
				}
			}

			// Remove panel from panel page
			panelPage.Controls.Remove(tabPanel);

			// If the panel was visible and there are still other panels
			// activate and make visible the first panel within the panelPage
			if (isTabVisible && panelPage.Controls.Count > 0)
			{
				ActiveTab = panelPage.Controls[0] as Panel;
			}
		}

		private void tabBtn_CheckedChanged(object sender, EventArgs e)
		{
			Button tabButton = sender as Button;
			if (tabButton.Checked)
			{
				// Moving the page to child index 0 brings it to the front. All pages are docked
				// Fill at the same bounds, so the front page is the one shown. Unchecking does
				// nothing; the newly checked button raises its own page.
				panelPage.Controls.SetChildIndex(tabButton.Tag as Panel, 0);
			}
		}
		/// <summary>
		/// Gets/Sets current tab panel
		/// </summary>
		public Panel ActiveTab
		{
			get
			{
				foreach (System.Windows.Forms.Control control in panelPage.Controls)
				{
					// Pages are expected to carry their button in Tag, as AddTab sets. Returns
					// null when no button is checked.
					if (control.Tag != null && (control.Tag as Button).Checked)
					{
						return control as Panel;
					}
				}
				return null;
			}
			// Panels not in panelPage are ignored. Checking the button raises the page through
			// tabBtn_CheckedChanged.
			set
			{
				// Find and activate given tab
				if (panelPage.Controls.Contains(value))
				{
					(value.Tag as Button).Checked = true;
				}
			}
		}

		private void InitializeComponent()
		{
			this.panelHeader = new System.Windows.Forms.Panel();
			this.panelPage = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.Transparent;
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(450, 31);
			this.panelHeader.TabIndex = 0;
			// 
			// panelPage
			// 
			this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPage.Location = new System.Drawing.Point(0, 31);
			this.panelPage.Name = "panelPage";
			this.panelPage.Size = new System.Drawing.Size(450, 516);
			this.panelPage.TabIndex = 1;
			// 
			// TabControl
			// 
			this.Controls.Add(this.panelPage);
			this.Controls.Add(this.panelHeader);
			this.Name = "TabControl";
			this.Size = new System.Drawing.Size(450, 547);
			this.ResumeLayout(false);
		}
	}
}
