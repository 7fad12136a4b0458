using System.Windows.Forms;
using DraneNia.Skin;
using UserControl = System.Windows.Forms.UserControl;
using System.Drawing;
using System;
using DraneNia.Skin.vRevealTheme;
using VReveal;

namespace VReveal.Browse
{
	public class EventListBrowser : UserControl
    {
        const int _buttonHeight = 20;
        const int _separatorHeight = 4;

        public delegate void FolderChangedEventHandler(object sender, EventManager.FolderChangedEventArgs e);
        public event FolderChangedEventHandler FolderChanged;

        public string SearchString = "";
        public EventFolder ParentFolder;
        public VideoEntry.FlagsEx SearchFlags;

        private System.ComponentModel.IContainer components;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private DraneNia.Skin.ListBox listBoxDates;
        private DraneNia.Skin.ScrollBarVertical scrollBarVertical1;
        private System.Windows.Forms.Panel panel1;
        
        public EventListBrowser()
        {
            this.InitializeComponent();
        }

        public void RefreshFolders()
        {
            this.listBoxDates.Items.Clear();
            ListBoxItem selectedFolderName = this.listBoxDates.SelectedItem;

            this.AddChildFolders(this.ParentFolder);
           
   
            this.listBoxDates.Top = 0;
            int height = listBoxDates.Items.Count * (listBoxDates.ItemSize.Height + listBoxDates.ItemPadding.Vertical) - listBoxDates.ItemPadding.Vertical;
            scrollBarVertical1.Maximum = height;
            scrollBarVertical1.PageSize = panel1.Height;
            scrollBarVertical1.Value = 0;
            scrollBarVertical1.Visible = scrollBarVertical1.Maximum > scrollBarVertical1.PageSize;

            listBoxDates.Height = height;
            listBoxDates.Invalidate();
        }

        private void AddChildFolders(EventFolder parentFolder)
        {
            for (int i = 0; i < parentFolder.Folders.Count; i++)
            {
                EventFolder childFolder = parentFolder.Folders[i] as EventFolder;

                bool hasValidFolders = childFolder.ValidFoldersCount(this.SearchString, this.SearchFlags) > 0;
                bool hasValidVideos = childFolder.ValidVideosCount(this.SearchString, this.SearchFlags) > 0;

                if (hasValidFolders || hasValidVideos)
                {
                    var item = new ListBoxItem(childFolder.Title);
                    item.Tag = childFolder;

                    if (childFolder.Folders.Count > 0)
                        item.Selectable = false;

                    listBoxDates.Items.Add(item);

                    if (hasValidFolders)
                        this.AddChildFolders(childFolder);
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            if (levent.AffectedControl == this)
            {
                this.scrollBarVertical1.Maximum = listBoxDates.Height;
                this.scrollBarVertical1.PageSize = panel1.Height;
                this.scrollBarVertical1.Visible = this.scrollBarVertical1.Maximum > this.scrollBarVertical1.PageSize;
                this.listBoxDates.Width = this.panel1.Width - this.panel1.Padding.Horizontal;
                this.listBoxDates.Top = -this.scrollBarVertical1.Value;
            }
        }


        private void scrollBarVertical1_Scroll(object sender, ScrollEventArgs e)
        {
            listBoxDates.ReceiveMouseEvents = e.Type == ScrollEventType.EndScroll;
            this.listBoxDates.Top = -e.NewValue;
        }

        private void listBoxDates_ItemSelectionChanged(object sender, ListBoxItemSelectionChangedEventArgs e)
        {
            if (FolderChanged != null)
                FolderChanged(this, new EventManager.FolderChangedEventArgs((e.Item.Tag as EventFolder)));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            scrollBarVertical1.DoMouseWheel(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBoxDates = new DraneNia.Skin.ListBox();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.scrollBarVertical1 = new DraneNia.Skin.ScrollBarVertical();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listBoxDates);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(332, 394);
            this.panel1.TabIndex = 4;
            // 
            // listBoxDates
            // 
            this.listBoxDates.CornerSize = new System.Drawing.Size(0, 0);
            this.listBoxDates.CustomCornerSize = false;
            this.listBoxDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxDates.ForeColor = System.Drawing.Color.White;
            this.listBoxDates.GroupForeColor = System.Drawing.Color.LightGray;
            this.listBoxDates.GroupLineColor = System.Drawing.Color.DarkGray;
            this.listBoxDates.HotItem = null;
            this.listBoxDates.ImageSet = "filter";
            this.listBoxDates.ItemPadding = new System.Windows.Forms.Padding(2);
            this.listBoxDates.ItemSize = new System.Drawing.Size(100, _buttonHeight);
            this.listBoxDates.Location = new System.Drawing.Point(0, 0);
            this.listBoxDates.Name = "listBoxDates";
            this.listBoxDates.ReceiveMouseEvents = true;
            this.listBoxDates.SelectedItem = null;
            this.listBoxDates.Size = new System.Drawing.Size(329, 394);
            this.listBoxDates.TabIndex = 2;
            this.listBoxDates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listBoxDates.Theme = this.theme1;
            this.listBoxDates.ItemSelectionChanged += new DraneNia.Skin.ListBoxItemSelectionChangedEventHandler(this.listBoxDates_ItemSelectionChanged);
            // 
            // scrollBarVertical1
            // 
            this.scrollBarVertical1.AccessibleDescription = "";
            this.scrollBarVertical1.AccessibleName = "";
            this.scrollBarVertical1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.scrollBarVertical1.AutoLargeChange = true;
            this.scrollBarVertical1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.scrollBarVertical1.CornerSize = new System.Drawing.Size(0, 0);
            this.scrollBarVertical1.CustomCornerSize = false;
            this.scrollBarVertical1.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollBarVertical1.ImageSet = "button";
            this.scrollBarVertical1.Inertial = true;
            this.scrollBarVertical1.LargeChange = 0;
            this.scrollBarVertical1.Location = new System.Drawing.Point(332, 0);
            this.scrollBarVertical1.Maximum = 100;
            this.scrollBarVertical1.Minimum = 0;
            this.scrollBarVertical1.Name = "scrollBarVertical1";
            this.scrollBarVertical1.PageSize = 0;
            this.scrollBarVertical1.ReceiveMouseEvents = true;
            this.scrollBarVertical1.Size = new System.Drawing.Size(18, 394);
            this.scrollBarVertical1.SmallChange = 10;
            this.scrollBarVertical1.TabIndex = 0;
            this.scrollBarVertical1.TabStop = false;
            this.scrollBarVertical1.Theme = this.theme1;
            this.scrollBarVertical1.Value = 0;
            this.scrollBarVertical1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollBarVertical1_Scroll);
            // 
            // EventListBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.scrollBarVertical1);
            this.Name = "EventListBrowser";
            this.Size = new System.Drawing.Size(350, 394);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
