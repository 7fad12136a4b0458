using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrareLio;
using DrareLio.Shell;
using DraneNia.Skin;
using Panel = System.Windows.Forms.Panel;

namespace VReveal
{
	/// <summary>
	/// This is a class that implements modal dialog for adding
	/// top-level parent folders to be monitored.
	/// </summary>
	public class FolderManagerDialog : System.Windows.Forms.Form
	{
		//actually the list of monitored folders by its path representation
		public List<string> folders = new List<string>();
		//actually the list of not monitored subfolders of monitored folders
		public List<string> notMonitoredFolders = new List<string>();
		//the list to store the checked nodes in the order of their monitored folders
		public List<TreeNode> checkedNodes = new List<TreeNode>();

		private System.ComponentModel.IContainer components;
		private DraneNia.Skin.Button button3;
		private DraneNia.Skin.Button button1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private Panel panelBack;
		private Panel panelRight;
		private int dsktpIconIndex = -1;
		private int myDocIconIndex = -1;
		private int myPicIconIndex = -1;
		private int myVidIconIndex = -1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ImageList imageListStates;
		private DraneNia.Skin.vRevealTheme.Theme theme1;
		private DraneNia.Skin.GroupBox groupBox1;
		private DraneNia.Skin.GroupBox groupBox2;
		private DraneNia.Skin.ScrollPanel scrollPanel;
		private Panel panel1;

		// Common directories
		private string _myVideo = DrareLio.Shell.Tools.MyVideo();
		private string _myPic = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
		private string _desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
		private string _myDoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		private string _myComp = DrareLio.Shell.Tools.MyComp();
		private string _network = DrareLio.Shell.Tools.NetworkFolder();
		private string _netHood = DrareLio.Shell.Tools.NetHoodFolder();

		public MainForm mainForm;
		private bool isOSVista;
		DrareLio.Shell.Const SHCONST;
		private List<string> _initialFolders = new List<string>();
		private List<string> _initialNotMonitoredFolders = new List<string>();

		public FolderManagerDialog()
		{
			InitializeComponent();
			VReveal.Tools.FontPatcher.SetSystemFont(this);
			
			this.mainForm = System.Windows.Forms.Application.OpenForms["MainForm"] as MainForm;
			this.Owner = System.Windows.Forms.Application.OpenForms["MainForm"] as MainForm;
			// A major version above 5 selects the Vista images and the zero indent.
			this.isOSVista = System.Environment.OSVersion.Version.Major > 5;
			this.SHCONST = new Const();
			
			this.listView1.Columns[0].Width = this.listView1.Width;
			this.treeView1.MouseWheel+=new MouseEventHandler(treeView1_MouseWheel);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderManagerDialog));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panelBack = new System.Windows.Forms.Panel();
			this.groupBox1 = new DraneNia.Skin.GroupBox();
			this.scrollPanel = new DraneNia.Skin.ScrollPanel();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.groupBox2 = new DraneNia.Skin.GroupBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.button1 = new DraneNia.Skin.Button();
			this.button3 = new DraneNia.Skin.Button();
			this.imageListStates = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelBack.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.scrollPanel.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageList1, "imageList1");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBox1);
			this.panelBack.Controls.Add(this.panelRight);
			resources.ApplyResources(this.panelBack, "panelBack");
			this.panelBack.Name = "panelBack";
			// 
			// groupBox1
			// 
			this.groupBox1.BackOpacity = 255;
			this.groupBox1.Controls.Add(this.scrollPanel);
			this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
			this.groupBox1.CustomCornerSize = false;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.ImageSet = "groupbox_folder";
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Opacity = 100;
			this.groupBox1.ReceiveMouseEvents = true;
			this.groupBox1.Theme = this.theme1;
			// 
			// scrollPanel
			// 
			this.scrollPanel.AutoScroll = true;
			this.scrollPanel.BackColor = System.Drawing.Color.FromArgb( 28, 28, 28 );
			this.scrollPanel.Controls.Add(this.treeView1);
			this.scrollPanel.CornerSize = new System.Drawing.Size(0, 0);
			this.scrollPanel.CustomCornerSize = false;
			resources.ApplyResources(this.scrollPanel, "scrollPanel");
			// 
			// scrollPanel.HScroll
			// 
			this.scrollPanel.HScroll.AccessibleDescription = resources.GetString("scrollPanel.HScroll.AccessibleDescription");
			this.scrollPanel.HScroll.AccessibleName = resources.GetString("scrollPanel.HScroll.AccessibleName");
			this.scrollPanel.HScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scrollPanel.HScroll.Anchor")));
			this.scrollPanel.HScroll.AutoLargeChange = true;
			this.scrollPanel.HScroll.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("scrollPanel.HScroll.BackgroundImageLayout")));
			this.scrollPanel.HScroll.CornerSize = new System.Drawing.Size(0, 0);
			this.scrollPanel.HScroll.CustomCornerSize = false;
			this.scrollPanel.HScroll.Enabled = ((bool)(resources.GetObject("scrollPanel.HScroll.Enabled")));
			this.scrollPanel.HScroll.ImageSet = "button";
			this.scrollPanel.HScroll.Inertial = true;
			this.scrollPanel.HScroll.LargeChange = 282;
			this.scrollPanel.HScroll.Location = ((System.Drawing.Point)(resources.GetObject("scrollPanel.HScroll.Location")));
			this.scrollPanel.HScroll.Maximum = 0;
			this.scrollPanel.HScroll.Minimum = 0;
			this.scrollPanel.HScroll.Name = "HScroll";
			this.scrollPanel.HScroll.PageSize = 282;
			this.scrollPanel.HScroll.ReceiveMouseEvents = true;
			this.scrollPanel.HScroll.Size = ((System.Drawing.Size)(resources.GetObject("scrollPanel.HScroll.Size")));
			this.scrollPanel.HScroll.SmallChange = 10;
			this.scrollPanel.HScroll.TabIndex = ((int)(resources.GetObject("scrollPanel.HScroll.TabIndex")));
			this.scrollPanel.HScroll.TabStop = false;
			this.scrollPanel.HScroll.Theme = this.theme1;
			this.scrollPanel.HScroll.Value = 0;
			this.scrollPanel.HScroll.Visible = ((bool)(resources.GetObject("scrollPanel.HScroll.Visible")));
			this.scrollPanel.ImageSet = "button";
			this.scrollPanel.MouseScroll = false;
			this.scrollPanel.Name = "scrollPanel";
			this.scrollPanel.ReceiveMouseEvents = true;
			// 
			// scrollPanel.ScrollGrip
			// 
			this.scrollPanel.ScrollGrip.AccessibleDescription = resources.GetString("scrollPanel.ScrollGrip.AccessibleDescription");
			this.scrollPanel.ScrollGrip.AccessibleName = resources.GetString("scrollPanel.ScrollGrip.AccessibleName");
			this.scrollPanel.ScrollGrip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scrollPanel.ScrollGrip.Anchor")));
			this.scrollPanel.ScrollGrip.BackColor = System.Drawing.SystemColors.Control;
			this.scrollPanel.ScrollGrip.CornerSize = new System.Drawing.Size(0, 0);
			this.scrollPanel.ScrollGrip.CustomCornerSize = false;
			this.scrollPanel.ScrollGrip.ImageSet = "button";
			this.scrollPanel.ScrollGrip.Location = ((System.Drawing.Point)(resources.GetObject("scrollPanel.ScrollGrip.Location")));
			this.scrollPanel.ScrollGrip.Name = "";
			this.scrollPanel.ScrollGrip.ReceiveMouseEvents = true;
			this.scrollPanel.ScrollGrip.TabIndex = ((int)(resources.GetObject("scrollPanel.ScrollGrip.TabIndex")));
			this.scrollPanel.ScrollGrip.TabStop = false;
			this.scrollPanel.ScrollGrip.Theme = null;
			this.scrollPanel.ScrollGrip.Visible = ((bool)(resources.GetObject("scrollPanel.ScrollGrip.Visible")));
			this.scrollPanel.ScrollPosition = new System.Drawing.Point(0, 0);
			this.scrollPanel.Theme = this.theme1;
			// 
			// scrollPanel.VScroll
			// 
			this.scrollPanel.VScroll.AccessibleDescription = resources.GetString("scrollPanel.VScroll.AccessibleDescription");
			this.scrollPanel.VScroll.AccessibleName = resources.GetString("scrollPanel.VScroll.AccessibleName");
			this.scrollPanel.VScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scrollPanel.VScroll.Anchor")));
			this.scrollPanel.VScroll.AutoLargeChange = true;
			this.scrollPanel.VScroll.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("scrollPanel.VScroll.BackgroundImageLayout")));
			this.scrollPanel.VScroll.CornerSize = new System.Drawing.Size(0, 0);
			this.scrollPanel.VScroll.CustomCornerSize = false;
			this.scrollPanel.VScroll.ImageSet = "button";
			this.scrollPanel.VScroll.Inertial = true;
			this.scrollPanel.VScroll.LargeChange = 328;
			this.scrollPanel.VScroll.Location = ((System.Drawing.Point)(resources.GetObject("scrollPanel.VScroll.Location")));
			this.scrollPanel.VScroll.Maximum = 0;
			this.scrollPanel.VScroll.Minimum = 0;
			this.scrollPanel.VScroll.Name = "VScroll";
			this.scrollPanel.VScroll.PageSize = 328;
			this.scrollPanel.VScroll.ReceiveMouseEvents = true;
			this.scrollPanel.VScroll.Size = ((System.Drawing.Size)(resources.GetObject("scrollPanel.VScroll.Size")));
			this.scrollPanel.VScroll.SmallChange = 10;
			this.scrollPanel.VScroll.TabIndex = ((int)(resources.GetObject("scrollPanel.VScroll.TabIndex")));
			this.scrollPanel.VScroll.TabStop = false;
			this.scrollPanel.VScroll.Theme = this.theme1;
			this.scrollPanel.VScroll.Value = 0;
			this.scrollPanel.VScroll.Visible = ((bool)(resources.GetObject("scrollPanel.VScroll.Visible")));
			this.scrollPanel.VScroll.VisibleChanged += new System.EventHandler(this.scrollPanel_VScroll_VisibleChanged);
			this.scrollPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.scrollPanel_Layout);
			// 
			// treeView1
			// 
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView1.CheckBoxes = true;
			this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.treeView1.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Name = "treeView1";
			this.treeView1.Scrollable = false;
			this.treeView1.ShowLines = false;
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
			this.treeView1.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
			this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
			// 
			// panelRight
			// 
			this.panelRight.Controls.Add(this.groupBox2);
			this.panelRight.Controls.Add(this.panel1);
			this.panelRight.Controls.Add(this.listView2);
			resources.ApplyResources(this.panelRight, "panelRight");
			this.panelRight.Name = "panelRight";
			// 
			// groupBox2
			// 
			this.groupBox2.BackOpacity = 255;
			this.groupBox2.Controls.Add(this.listView1);
			this.groupBox2.Corners = new System.Windows.Forms.Padding(0);
			this.groupBox2.CustomCornerSize = false;
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.ImageSet = "groupbox_folder";
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Opacity = 100;
			this.groupBox2.ReceiveMouseEvents = true;
			this.groupBox2.Theme = this.theme1;
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView1.LargeImageList = this.imageList1;
			this.listView1.Name = "listView1";
			this.listView1.OwnerDraw = true;
			this.listView1.ShowItemToolTips = true;
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
			this.listView1.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_DrawItem);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// listView2
			// 
			this.listView2.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
			this.listView2.FullRowSelect = true;
			this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView2.LargeImageList = this.imageList1;
			resources.ApplyResources(this.listView2, "listView2");
			this.listView2.Name = "listView2";
			this.listView2.OwnerDraw = true;
			this.listView2.ShowItemToolTips = true;
			this.listView2.SmallImageList = this.imageList1;
			this.listView2.UseCompatibleStateImageBehavior = false;
			this.listView2.View = System.Windows.Forms.View.Details;
			this.listView2.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
			this.listView2.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_DrawItem);
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Checked = false;
			this.button1.CheckOnClick = false;
			this.button1.CornerSize = new System.Drawing.Size(0, 0);
			this.button1.CustomCornerSize = false;
			this.button1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button1.Image = null;
			this.button1.ImageDown = null;
			this.button1.ImageOver = null;
			this.button1.ImageSet = "button";
			this.button1.ImageSize = new System.Drawing.Size(0, 0);
			this.button1.Name = "button1";
			this.button1.OverlayImage = null;
			this.button1.RadioButton = false;
			this.button1.ReceiveMouseEvents = true;
			this.button1.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.button1.Theme = this.theme1;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button3
			// 
			resources.ApplyResources(this.button3, "button3");
			this.button3.Checked = false;
			this.button3.CheckOnClick = false;
			this.button3.CornerSize = new System.Drawing.Size(0, 0);
			this.button3.CustomCornerSize = false;
			this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button3.Image = null;
			this.button3.ImageDown = null;
			this.button3.ImageOver = null;
			this.button3.ImageSet = "button";
			this.button3.ImageSize = new System.Drawing.Size(0, 0);
			this.button3.Name = "button3";
			this.button3.OverlayImage = null;
			this.button3.RadioButton = false;
			this.button3.ReceiveMouseEvents = true;
			this.button3.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.button3.Theme = this.theme1;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// imageListStates
			// 
			this.imageListStates.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStates.ImageStream")));
			this.imageListStates.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListStates.Images.SetKeyName(0, "ckbox_unchecked.bmp");
			this.imageListStates.Images.SetKeyName(1, "ckbox_partly_checked.bmp");
			this.imageListStates.Images.SetKeyName(2, "ckbox_checked.bmp");
			this.imageListStates.Images.SetKeyName(3, "expand_plus.bmp");
			this.imageListStates.Images.SetKeyName(4, "expand_minus.bmp");
			this.imageListStates.Images.SetKeyName(5, "vista_ckbox_unchecked.bmp");
			this.imageListStates.Images.SetKeyName(6, "vista_ckbox_partly_checked.bmp");
			this.imageListStates.Images.SetKeyName(7, "vista_ckbox_checked.bmp");
			this.imageListStates.Images.SetKeyName(8, "vista_expand_plus.bmp");
			this.imageListStates.Images.SetKeyName(9, "vista_expand_minus.bmp");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.button3);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// FolderManagerDialog
			// 
			this.AcceptButton = this.button1;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(24, 24, 25);
			this.CancelButton = this.button3;
			this.Controls.Add(this.panelBack);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.Color.White;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FolderManagerDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.FolderManagerDialog_Shown);
			this.panelBack.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.scrollPanel.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//Initialize the visibility of the dialog's form
		public void Init(List<string> monfolders, List<string> nmfolders)
		{
			folders.Clear();
			foreach (string monfld in monfolders)
				AddFolderToFoldersList(monfld, null);
			//populate notMonitoredFolders list
			notMonitoredFolders.Clear();
			foreach (string nmfld in nmfolders)
				notMonitoredFolders.Add(nmfld);

			// These snapshots are the baseline for AreFoldersModified.
			this._initialFolders = new List<string>(this.folders);
			this._initialNotMonitoredFolders = new List<string>(this.notMonitoredFolders);

			// The tree must be built after the lists, because every checkbox is derived from them.
			// The list view comes last so that its items can take icons and nodes from the tree.
			fillTree();//filling the tree view
			updateListView();//update the list view with records of the folders list
		}

		public void SetSizeAndLocation(Size _size, Point _location)
		{
			// The size is never smaller than MinimumSize. A coordinate of -1 keeps the current
			// position.
			this.Width = Math.Max(this.MinimumSize.Width, _size.Width);
			this.Height = Math.Max(this.MinimumSize.Height, _size.Height);
			if (_location.X != -1)
				this.Left = _location.X;
			if (_location.Y != -1)
				this.Top = _location.Y;
		}

		private void SetCursor(Cursor cur)
		{
			if (mainForm != null)
				mainForm.Cursor = cur;

			this.Cursor = cur;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);
			ClearAllListControls();
		}

		//Returns whether the folder lists differ from the ones the dialog was initialized with
		private bool AreFoldersModified()
		{
			bool modified = false;
			// Order is ignored. The counts must match, and every current entry must appear in the
			// snapshot.
			if (this._initialFolders.Count != this.folders.Count ||
				this._initialNotMonitoredFolders.Count != this.notMonitoredFolders.Count)
			{
				modified = true;
			}
			else
			{
				foreach (string folder in this.folders)
				{
					if (!this._initialFolders.Contains(folder))
					{
						modified = true;
						break;
					}
				}
				if (!modified)
				{
					foreach (string nmfolder in this.notMonitoredFolders)
					{
						if (!this._initialNotMonitoredFolders.Contains(nmfolder))
						{
							modified = true;
							break;
						}
					}
				}
			}
			return modified;
		}

		//Add folder to folders list
		private void AddFolderToFoldersList(string fldr, TreeNode node)
		{
			if (Directory.Exists(fldr))
			{
				folders.Add(fldr);
				
				if (node != null)
				  checkedNodes.Add(node);//stores the checked nodes in order of folders adding
			}
		}

		//Delete folder from folders list
		private void RemoveFolderFromFoldersList(string fldr)
		{
			folders.Remove(fldr);
			// The loop stops right after Remove, because changing checkedNodes any further would
			// invalidate the enumeration.
			foreach (TreeNode node in this.checkedNodes)
			{
				if (fldr.ToUpperInvariant() == FMTools.FolderPathFromTag(node.Tag).ToUpperInvariant())
				{
					node.Checked = false;
					this.checkedNodes.Remove(node);
					break;
				}
			}
		}

		//Clear tag field of list items
		private void ClearAllListControls()
		{
			this.checkedNodes.Clear();

			// Item tags hold tree nodes, so they are cleared before the nodes and their PIDLs are
			// released.
			foreach (ListViewItem item in listView1.Items)
				item.Tag = null;
			listView1.Items.Clear();
			listView2.Items.Clear();

			FMTools.DisposePIDLs(treeView1.Nodes);
			treeView1.Nodes.Clear();

			// The images are disposed because every rebuild appends a fresh set of icons.
			foreach (Image image in imageList1.Images)
				image.Dispose();
			imageList1.Images.Clear();
		}

		//Clean list of parents from nested parent folders
		private void cleanList()
		{
			List<IntPtr> pidls = new List<IntPtr>();
			IntPtr pidl1;
			foreach (string folder in this.folders)
			{
				pidl1 = IntPtr.Zero;
				DrareLio.Shell.Tools.GetPIDL(folder, ref pidl1);
				pidls.Add(pidl1);
			}
			List<string> fldrs = new List<string>();
			int i, j;
			for (i = 0; i < pidls.Count; i++)
				for (j = 0; j < pidls.Count; j++)
				{
					// Folders to drop are collected first and removed afterwards, so index i still
					// lines up with pidls. A failed GetPIDL leaves IntPtr.Zero, which the freeing
					// loop skips.
					if ((i != j) && PIDL.IsParent(pidls[j], pidls[i]))
					{
						fldrs.Add(this.folders[i]);
						break;
					}
				}
			foreach (string fldr in fldrs)
				this.folders.Remove(fldr);
			foreach (IntPtr pidl in pidls)
				if (pidl != IntPtr.Zero)
					Marshal.FreeCoTaskMem(pidl);
		}

		//Updating the ListView - the representation of list of parents folders
		private void updateListView()
		{
			listView1.BeginUpdate();
			listView1.Items.Clear();
			List<string> flds = new List<string>();
			foreach (string p in this.folders)//initialize the storing list of parent folders
				flds.Add(p);
			//the common folders are listed first by their display names
			if (flds.IndexOf(this._desktop) != -1)
			{
				ListViewItem itm = new ListViewItem(new DirectoryInfo(_desktop).Name);
				this.SetIconAndNodeForListViewItem(ref itm, this._desktop);
				listView1.Items.Add(itm);
				flds.Remove(_desktop);
			}
			if (flds.IndexOf(this._myDoc) != -1)
			{
				ListViewItem itm = new ListViewItem(new DirectoryInfo(this._myDoc).Name);
				this.SetIconAndNodeForListViewItem(ref itm, this._myDoc);
				listView1.Items.Add(itm);
				flds.Remove(this._myDoc);
			}
			if (flds.IndexOf(this._myPic) != -1)
			{
				ListViewItem itm = new ListViewItem(new DirectoryInfo(this._myPic).Name);
				this.SetIconAndNodeForListViewItem(ref itm, this._myPic);
				listView1.Items.Add(itm);
				flds.Remove(this._myPic);
			}
			if (flds.IndexOf(this._myVideo) != -1)
			{
				if (Directory.Exists(this._myVideo))
				{
					ListViewItem itm = new ListViewItem(new DirectoryInfo(this._myVideo).Name);
					this.SetIconAndNodeForListViewItem(ref itm, this._myVideo);
					listView1.Items.Add(itm);
				}
				// My Videos is removed even when it does not exist, so it never shows as a raw
				// path.
				flds.Remove(this._myVideo);
			}

			//other items
			flds.Sort();
			foreach (string fld in flds)
			{
				ListViewItem itm = new ListViewItem(fld);
				this.SetIconAndNodeForListViewItem(ref itm, fld);
				listView1.Items.Add(itm);
			} 

			listView1.EndUpdate();

			listView2.BeginUpdate();
			listView2.Items.Clear();
			foreach (string nmfolder in this.notMonitoredFolders)
			{
				ListViewItem itm = new ListViewItem(nmfolder);
				listView2.Items.Add(itm);
			} 
			listView2.EndUpdate();
		}

		//fills the tree by nodes
		private void fillTree()
		{
			//removes list controls contents and disposes collections of icon images
			//because all icons are changed by new filling of the tree
			ClearAllListControls();

			TreeNode node = new TreeNode(Path.GetFileName(this._desktop));
			IntPtr pidl = IntPtr.Zero;
			// The root uses the Desktop PIDL and is marked as neither file system nor file system
			// ancestor.
			DrareLio.Shell.API.SHGetSpecialFolderLocation(IntPtr.Zero, DrareLio.Shell.Types.CSIDL.CSIDL_DESKTOP, out pidl);
			FolderData data = new FolderData(this._desktop, pidl);
			data.isFileSystem = false;
			data.isFileSysAncestor = false;
			node.Tag = data;
			this.dsktpIconIndex = this.SetIcon(node.Tag, IconReader.EnumFolderType.Closed);
			node.ImageIndex = this.dsktpIconIndex;
			node.SelectedImageIndex = -1;
			if (this.folders.IndexOf(this._desktop) != -1)
				node.Checked = true;
			else
				node.Checked = false;
			treeView1.Nodes.Add(node);

			// These indices are cached so that tree building reuses them for the common folders. A
			// value of -1 turns the reuse off.
			myDocIconIndex = SetIcon(this._myDoc, IconReader.EnumFolderType.Closed);
			myPicIconIndex = SetIcon(this._myPic, IconReader.EnumFolderType.Closed);
			myVidIconIndex = SetIcon(this._myVideo, IconReader.EnumFolderType.Closed);

			//filling tree with hierarchical nodes - branches
			this.traverseTreeNode(node);

			// Expanding here raises BeforeExpand, but the children already exist, so no
			// enumeration repeats.
			node.Expand();
			treeView1.BeginUpdate();
			CheckAllNodesCurrentlyInTree();
			treeView1.EndUpdate();

			UpdateTreeViewHeight();
		}

		//These are helper functions for top tree building

		//Building the list of drives from the file system
		void EnumDrives(IShellFolder shellFolder, TreeNode node, ref List<TreeNode> listDrives)
		{
			IntPtr pEnumIDListTmp = IntPtr.Zero;
			IEnumIDList pEnumIDList = null;
			IntPtr lpL;//native item pointer variable
			int i;//count of native items
			int ret = shellFolder.EnumObjects(IntPtr.Zero,
					DrareLio.Shell.Types.SHCONTF.SHCONTF_STORAGE,
					out pEnumIDListTmp);
			if (ret == SHCONST.S_OK)
			{
				pEnumIDList = 
					(IEnumIDList)Marshal.GetObjectForIUnknown(pEnumIDListTmp);
				while ((pEnumIDList.Next(1, out lpL, out i) == SHCONST.S_OK) && (i == 1))
				{
					//items conflicting with Armadillo are skipped
					if (DrareLio.Shell.Tools.conflictWithArmadillo(shellFolder, lpL))
						continue;
					string label = "";
					string path = "";
					DrareLio.Shell.Tools.ExtractDisplayName(shellFolder, lpL, ref label);
					DrareLio.Shell.Tools.ExtractPath(shellFolder, lpL, ref path);
					// Entries under the network neighborhood folder are left out of the tree.
					if (path.StartsWith(this._netHood))
					//Network placeholder is not needed
						continue;
					TreeNode new_node = new TreeNode(label);
					new_node.Tag = new FolderData(path, lpL);
					new_node.ImageIndex = this.SetIconEx(shellFolder, lpL, IconReader.EnumFolderType.Closed);
					new_node.SelectedImageIndex = -1;
					new_node.Checked = shouldNodeBeChecked(new_node, node);
					try
					{
						System.IO.DriveInfo drive = new DriveInfo(path);
						if (drive.DriveType == DriveType.CDRom || drive.DriveType == DriveType.Removable)
							(new_node.Tag as FolderData).notReadOnly = false;
					}
					catch (ArgumentException)
					{
					}
					//register whether the node should have a plus sign
					if ((new_node.Tag as FolderData).Expandable && DrareLio.Shell.Tools.HaveAttribute(shellFolder, lpL,
						DrareLio.Shell.Types.SFGAO.SFGAO_HASSUBFOLDER))
					{
						TreeNode tmpNode = new TreeNode("");
						tmpNode.ImageIndex = -1;
						tmpNode.SelectedImageIndex = -1;
						tmpNode.Tag = null;
						new_node.Nodes.Add(tmpNode);
					}
					listDrives.Add(new_node);
				}
				if (pEnumIDList != null)
				{
					if (Marshal.IsComObject(pEnumIDList)) Marshal.ReleaseComObject(pEnumIDList);
					Marshal.Release(pEnumIDListTmp);
				}
			}
		}

		void traverseTreeNode(TreeNode node)
		{
			traverseTreeNode(node, true);
		}

		//Conditional tree node traversal with conditional view updating
		void traverseTreeNode(TreeNode node, bool updateView)
		{
			if (node == null)
				return;
			// Nodes below the root whose FolderData is not Expandable are never enumerated. The
			// root is always enumerated.
			if (node.Tag != null && !(node.Tag as FolderData).Expandable && node.Level > 0)
				return;

			//show waiting cursor
			SetCursor(Cursors.WaitCursor);
			
			if (updateView)
				treeView1.BeginUpdate();
			IShellFolder shellFolder = null;
			try
			{
				// clear the child node table alreay contained
				if (node.Nodes.Count == 1)
				{
					// This recognizes the placeholder child added at the SFGAO_HASSUBFOLDER tests
					// (empty text, image -1, null tag), which only gives the node a plus sign. If
					// the placeholder is ever built differently, this test must change with it, or
					// the branch will never be enumerated.
					TreeNode temporaryNode = node.Nodes[0];
					if ((temporaryNode.Text == "") && (temporaryNode.ImageIndex == -1)
						&& (temporaryNode.Tag == null))
						node.Nodes.Clear();
				}
				// Build Node
				if (node.Nodes.Count == 0)
				{
					//reserve the lists 
					//drives nodes
					List<TreeNode> listDrives = new List<TreeNode>();
					//file system folders
					List<TreeNode> listFileSystem = new List<TreeNode>();
					//movable folders
					List<TreeNode> listNotFileSystem = new List<TreeNode>();
					//file system ancestors
					List<TreeNode> listFileSystemAncestor = new List<TreeNode>();
					//links
					List<TreeNode> listFolderLink = new List<TreeNode>();
					//Everything else
					List<TreeNode> listNonFileSystem = new List<TreeNode>();
					//Local reference pointers
					IntPtr pEnumIDListTmp = IntPtr.Zero;
					IEnumIDList pEnumIDList = null;
					IntPtr lpL;//native item pointer variable
					int i;//count of native items
					FMTools.GetShellFolder(node, ref shellFolder);
					//When it is the top level of tree view the drives 
					//are to be inserted manually by its enumeration
					bool isMyComputerNode = FMTools.FolderPathFromTag(node.Tag).ToUpperInvariant() == this._myComp.ToUpperInvariant();
					if (isMyComputerNode)
						this.EnumDrives(shellFolder, node, ref listDrives);
					int ret = shellFolder.EnumObjects(IntPtr.Zero,
						DrareLio.Shell.Types.SHCONTF.SHCONTF_FOLDERS,
						out pEnumIDListTmp);
					if (ret == SHCONST.S_OK)
					{
						pEnumIDList = 
							(IEnumIDList)Marshal.GetObjectForIUnknown(pEnumIDListTmp);
						while ((pEnumIDList.Next(1, out lpL, out i) == SHCONST.S_OK) && (i == 1))
						{
							if (!DrareLio.Shell.Tools.conflictWithArmadillo(shellFolder, lpL))
							{
								TreeNode new_node = null;
								bool hasTheSameDrive = false;
								// Under My Computer the drives are already enumerated with
								// SHCONTF_STORAGE. Folder items equal to a drive PIDL are skipped
								// so that no drive shows twice.
								if (isMyComputerNode)
								{
									foreach (TreeNode drive in listDrives)
									{
										if (FMTools.ArePIDLsEqual(shellFolder, lpL, (drive.Tag as FolderData).pidl))
										{
											hasTheSameDrive = true;
											break;
										}
									}
								}
								if (!hasTheSameDrive)
								{
									string label = "";
									string path = "";
									DrareLio.Shell.Tools.ExtractDisplayName(shellFolder, lpL, ref label);
									DrareLio.Shell.Tools.ExtractPath(shellFolder, lpL, ref path);
									if (path.StartsWith(this._netHood))
										continue;
									// A common folder is matched only when its icon index was
									// cached.
									bool isDesktop = dsktpIconIndex != -1 && path.ToUpperInvariant() == this._desktop.ToUpperInvariant();
									bool isMyDoc = myDocIconIndex != -1 && path.ToUpperInvariant() == this._myDoc.ToUpperInvariant();
									bool isMyPic = myPicIconIndex != -1 && path.ToUpperInvariant() == this._myPic.ToUpperInvariant();
									bool isMyVid = myVidIconIndex != -1 && path.ToUpperInvariant() == this._myVideo.ToUpperInvariant();
									new_node = new TreeNode(label);
									new_node.Tag = new FolderData(path, lpL);
									new_node.ImageIndex = isDesktop ?
									  this.dsktpIconIndex :
									  isMyDoc ? this.myDocIconIndex :
									  isMyPic ? this.myPicIconIndex :
									  isMyVid ? this.myVidIconIndex :
									  SetIconEx(shellFolder, lpL, IconReader.EnumFolderType.Closed);
									new_node.SelectedImageIndex = -1;
									if (!DrareLio.Shell.Tools.HaveAttribute(shellFolder, lpL, DrareLio.Shell.Types.SFGAO.SFGAO_FILESYSTEM))
									{
										(new_node.Tag as FolderData).isFileSystem = false;
										if (!DrareLio.Shell.Tools.HaveAttribute(shellFolder, lpL, DrareLio.Shell.Types.SFGAO.SFGAO_FILESYSANCESTOR))
											(new_node.Tag as FolderData).isFileSysAncestor = false;
									}
									// Links are flagged like read-only items and CD or removable
									// drives: notReadOnly is set to false.
									if (DrareLio.Shell.Tools.HaveAttribute(shellFolder, lpL, DrareLio.Shell.Types.SFGAO.SFGAO_LINK))
									{
										(new_node.Tag as FolderData).notReadOnly = false;
										listFolderLink.Add(new_node);
									}
									else if (DrareLio.Shell.Tools.HaveAttribute(shellFolder, lpL, DrareLio.Shell.Types.SFGAO.SFGAO_CANMOVE))
										listNotFileSystem.Add(new_node);
									else if ((new_node.Tag as FolderData).isFileSystem)
										listFileSystem.Add(new_node);
									else if ((new_node.Tag as FolderData).isFileSysAncestor)
										listFileSystemAncestor.Add(new_node);
									else
										listNonFileSystem.Add(new_node);
									if (DrareLio.Shell.Tools.HaveAttribute(shellFolder, lpL, DrareLio.Shell.Types.SFGAO.SFGAO_READONLY))
										(new_node.Tag as FolderData).notReadOnly = false;
									new_node.Checked = shouldNodeBeChecked(new_node, node);
									//register whether the node should have a plus sign
									if ((new_node.Tag as FolderData).Expandable && DrareLio.Shell.Tools.HaveAttribute(shellFolder, lpL,
										DrareLio.Shell.Types.SFGAO.SFGAO_HASSUBFOLDER))
									{
										TreeNode tmpNode = new TreeNode("");
										tmpNode.ImageIndex = -1;
										tmpNode.SelectedImageIndex = -1;
										tmpNode.Tag = null;
										new_node.Nodes.Add(tmpNode);
									}
								}
							}
						}
						if (pEnumIDList != null)
						{
							if (Marshal.IsComObject(pEnumIDList)) Marshal.ReleaseComObject(pEnumIDList);
							Marshal.Release(pEnumIDListTmp);
						}
					}
					if (Marshal.IsComObject(shellFolder)) System.Runtime.InteropServices.Marshal.ReleaseComObject(shellFolder);
					//Helper to sort the tree nodes lists in accordance to
					//their specific properties
					FMTools.SortTreeNodesList(ref listDrives, true);
					FMTools.SortTreeNodesList(ref listFileSystem, false);
					FMTools.SortTreeNodesList(ref listFileSystemAncestor, false);
					FMTools.SortTreeNodesList(ref listNonFileSystem, false);
					FMTools.SortTreeNodesList(ref listNotFileSystem, false);
					FMTools.SortTreeNodesList(ref listFolderLink, false);
					//Make list nodes the child nodes of the parent one
					foreach (TreeNode fsnode in listDrives)//first drives
						node.Nodes.Add(fsnode);
					foreach (TreeNode fsnode in listFileSystem)//then file systems
						node.Nodes.Add(fsnode);
					foreach (TreeNode fsanode in listFileSystemAncestor)//than file system ancestors
						node.Nodes.Add(fsanode);
					foreach (TreeNode nonfsnode in listNonFileSystem)
					  node.Nodes.Add(nonfsnode);
					foreach (TreeNode nonfsnode in listNotFileSystem)
					  node.Nodes.Add(nonfsnode);
					foreach (TreeNode nonfsnode in listFolderLink)
					  node.Nodes.Add(nonfsnode);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			// A child that is My Computer is expanded at once, so the drives are present without
			// the user opening it. Its redraw is left to the update this call already holds.
			foreach (TreeNode n in node.Nodes)
			{
				if (FMTools.FolderPathFromTag(n.Tag).ToUpperInvariant() == this._myComp.ToUpperInvariant())
					this.traverseTreeNode(n, false);
			}
			if (updateView)
				treeView1.EndUpdate();
			//hide waiting cursor
			SetCursor(Cursors.Default);
		}

		//Traverse tree node until specific folder is found
		void traverseTreeNodeToFolder(string fldr)
		{
			//1.) Divide into tokens and fill the list of parent folders, normalize string representation of the folder
			//2.) Find the first parent node in the tree
			//3.) Traverse nodes of next children until the special target node is found
			if (!Directory.Exists(fldr))
				return;
			if (treeView1.Nodes == null)
				return;
			if (FindNode(fldr) != null)
				return;
			//this is network folder
			bool isNetworkFolder = fldr.StartsWith(@"\\") || fldr.StartsWith(this._netHood);
			// Example: "D:\Media\Clips\a" gives ["D:", "D:\Media", "D:\Media\Clips"], and the
			// first entry then becomes "D:\". "\\srv\share\a" gives [_network, "\\srv",
			// "\\srv\share"]. The target itself is never in the list: the last step below fills in
			// its parent so that FindNode can reach it. The path is split at the system's separator:
			// "/home/u/a" gives ["", "/home", "/home/u"], and the first entry becomes "/".
			List<string> path = new List<string>();
			string subfolder = fldr;
			int index = subfolder.LastIndexOf(Path.DirectorySeparatorChar);
			while(index > -1) 
			{
				//node Network has usually (\\) path
				if (index == 1)
				{
					subfolder = this._network;
					index = -1;
				}
				else
				{
					subfolder = subfolder.Substring(0, index);
					index = subfolder.LastIndexOf(Path.DirectorySeparatorChar);
				}
				path.Insert(0, subfolder);
			}
			if (!isNetworkFolder && path.Count > 0)
				path[0] += Path.DirectorySeparatorChar;
			//find the first parent folder in existing tree
			int j = -1;
			TreeNode node = null;
			for (int i = path.Count - 1; i >= 0; i--)
			{
				node = this.FindNode(path[i]);
				if (node != null)
				{
					j = i;
					break;
				}
			}
			if (node != null)
			{
				//now find the sequence of nodes
				bool isNetwork = FMTools.FolderPathFromTag(node.Tag).ToUpperInvariant() == this._network.ToUpperInvariant();
				for (int i = j + 1; i < path.Count; i++)
				{
					if (isNetwork)
					{
						// Below Network, the intermediate nodes whose paths do not start with "\\"
						// are expanded recursively until the server nodes appear. After that,
						// ordinary expansion is enough.
						this.traverseNetworkNode(node);
						isNetwork = false;
					}
					else
						this.traverseTreeNode(node, false);
					node = FMTools.FindNode(node.Nodes, path[i]);
					if (node == null)
						break;
				}
				if (node != null)
					this.traverseTreeNode(node, false);
			}
		}

		void traverseNetworkNode(TreeNode node)
		{
			this.traverseTreeNode(node, false);
			foreach (TreeNode n in node.Nodes)
			{
				if (n.Tag != null && !FMTools.FolderPathFromTag(n.Tag).StartsWith(@"\\"))
					this.traverseNetworkNode(n);
			}
		}

		//The procedure explores the tree nodes to check all nodes monitored,
		//in that way, they are list with parent organization, because some of them can be
		//the children of expanded nodes - that is the sense of the procedure
		private void CheckAllNodesCurrentlyInTree()
		{
			//explore all of the nodes of the tree till the last
			if (treeView1.Nodes.Count > 0)
			  checkNodeRecursive(treeView1.Nodes[0]);
		}

		//Sets the checked state of all descendant nodes
		private void checkNodeRecursive(TreeNode node)
		{
			foreach (TreeNode childNode in node.Nodes)
			{
				childNode.Checked = monitoredByPath(childNode);
				checkNodeRecursive(childNode);//propagation to next descending nodes
			}
		}

		//Better way to determine whether node is monitored
		/*
		 * 1) get string path id
		 * 2) chop off tokens from the end one while no match string occures in the folders - monitored folder
		 * and not-monitored folder list -> this gives us to make the shallow search
		 */
		private bool monitoredByPath(TreeNode node)
		{
			string path = FMTools.FolderPathFromTag(node.Tag);
			string chop = path;
			bool result = false;
			bool found = false;
			while (!found)
			{
				//NOTE: as this->monitoredByPath is called mostly AFTER NEW FOLDER APPENDING, we should check monitored
				//monitored folders first, while, otherwise, we could get loop, because non-monitored list has been changed
				if (this.folders.Contains(chop))
				{
					result = true;// it is monitored currently
					found = true;
				}
				else if (this.notMonitoredFolders.Contains(chop))
				{
					result = false;//it is not monitored anyway
					found = true;
				}
				
				if (!found)
				{
					if (chop.IndexOf(Path.DirectorySeparatorChar) < 0 || chop.ToUpperInvariant() == FMTools.GetPathRoot(chop).ToUpperInvariant())
						break;
					chop = chop.Substring(0, chop.LastIndexOf(Path.DirectorySeparatorChar));
					// Worked example: "C:\Media\Clips" is cut to "C:\Media", then to "C:", and the
					// slash is added back to give "C:\". The drive root is then looked up in the
					// same "C:\" form that the tree paths use, and the root test above ends the
					// loop on the next pass.
					if (chop.Length == 2 && chop[1] == Path.VolumeSeparatorChar)
						chop += @"\";//VERY IMPORTANT! WITHOUT IT THE LOOP WILL BE INFINITE DUE TO DRIVE
				}
			}
			return result;
		}

		//Forcibly synchronize all of children according to parent's one
		private void forceCheckNodeRecursive(TreeNode node)
		{
			bool isParentChecked = node.Checked;
			foreach (TreeNode childNode in node.Nodes)
			{
				childNode.Checked = isParentChecked;
				forceCheckNodeRecursive(childNode);
			}
		}

		//Returns interest of the given node to be checked or unchecked.
		private bool shouldNodeBeChecked(TreeNode node, TreeNode parent)
		{
			// Nodes that cannot be selected are never shown as checked, whatever the lists say.
			if (node.Tag != null && !(node.Tag as FolderData).Selectable)
				return false;
			return monitoredByPath(node);
		}

		//Return true when there is no node or the node is not monitored
		private bool isSubfolderOfNOTMonitoredFolder(TreeNode node)
		{
			// A missing node is treated as unmonitored.
			if (node == null) return true;
			return !monitoredByPath(node);
		}

		//if the partent of current node is checked return the whether the current node 
		//is the child of a not monitored node
		private bool isParentCheckedRecursive(TreeNode node)
		{
			if (node.Parent == null) return false;
			// The root's own checkbox is not trusted: it is judged from the lists. Checked
			// ancestors that cannot be selected are skipped.
			if (node.Parent.Level == 0) return monitoredByPath(node.Parent);
			if (node.Parent.Checked && (node.Parent.Tag as FolderData).Selectable)
				return true;
			return isParentCheckedRecursive(node.Parent);
		}

		//procedure removes child node of the not monitored node from not monitored folder
		//list at unchecking not monitored node below some hierarchical level
		private void NMChildRemoveRecursive(TreeNode node, bool memberOfNMFolders)
		{
			// Removal stops at the first excluded folder on each branch, and nothing below it is
			// visited.
			if (memberOfNMFolders)
			{
				this.notMonitoredFolders.Remove(FMTools.FolderPathFromTag(node.Tag));
				return;
			}

			foreach (TreeNode child in node.Nodes)
			{
				string chld = FMTools.FolderPathFromTag(child.Tag);
				bool ismem = this.notMonitoredFolders.IndexOf(chld) > -1;
				this.NMChildRemoveRecursive(child, ismem);
			}
		}

		private TreeNode ForceFindNode(string folder)
		{
			traverseTreeNodeToFolder(folder);
			return FindNode(folder);
		}

		//Looks through the tree to find the special node
		private TreeNode FindNode(string folder)
		{
			TreeNode node = this.treeView1.Nodes[0];
			if (node == null)
				return null;
			return FMTools.FindNode(node.Nodes, folder);
		}

		private void GetTreeViewHeight(TreeNodeCollection nodes, ref int height)
		{
			foreach (TreeNode node in nodes)
			{
				height += node.Bounds.Height;
				if (node.IsExpanded)
					GetTreeViewHeight(node.Nodes, ref height);
			}
		}

		private void UpdateTreeViewHeight()
		{
			int treeHeight = 0;
			GetTreeViewHeight(this.treeView1.Nodes, ref treeHeight);
			// The tree itself does not scroll. It is sized to the total height of the visible
			// rows, and the outer scrollPanel does the scrolling. Both expand and collapse must
			// call this.
			this.treeView1.Height = treeHeight;
		}

		private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			this.UpdateTreeViewHeight();
		}

		private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
		{
			this.UpdateTreeViewHeight();
		}

		private void treeView1_MouseWheel(object sender, MouseEventArgs e)
		{
			// The wheel is forwarded because the non-scrolling tree would otherwise ignore it.
			scrollPanel.VScroll.DoMouseWheel(e);
		}
				
		//Setting icon for tree node
		private int SetIcon(string dirName, IconReader.EnumFolderType folderType)
		{
			FolderData data = new FolderData(dirName);
			int sidx = SetIcon((object)data, folderType);
			// The PIDL created for this temporary FolderData is freed here, because no node keeps
			// it.
			Marshal.FreeCoTaskMem(data.pidl);
			return sidx;
		}

		private int SetIcon(object tag, IconReader.EnumFolderType folderType)
		{
			// A tag without a PIDL takes the icon of an existing tree node with the same tag, or
			// -1 if there is none.
			IntPtr pidl = (tag as FolderData).pidl;
			if (pidl == IntPtr.Zero)
			{
				int idx = -1;
				TreeNode node = FMTools.FindNode(this.treeView1.Nodes, tag);
				if (node != null)
					idx = node.ImageIndex;
				return idx;
			}

			return SetIcon(pidl, folderType);
		}

		private int SetIcon(IntPtr pidl, IconReader.EnumFolderType folderType)
		{
			IntPtr relativePIDL = IntPtr.Zero;
			IntPtr pObjParent;
			IShellFolder isfParent = null;
			DrareLio.Shell.API.SHBindToParent(pidl, ref SHCONST.IID_IShellFolder,
				out pObjParent, out relativePIDL);
			isfParent = (IShellFolder)Marshal.GetObjectForIUnknown(pObjParent);
			int iconIndex = SetIconEx(isfParent, relativePIDL, folderType);
			if (isfParent != null)
				if (Marshal.IsComObject(isfParent)) Marshal.ReleaseComObject(isfParent);
			Marshal.Release(pObjParent);
			return iconIndex;
		}

		private int SetIconEx(IShellFolder isfParent, IntPtr pidl, IconReader.EnumFolderType folderType)
		{
			Icon icon = null;
			IconReader.ExtractIcon(isfParent, pidl,
				IconReader.EnumIconSize.Small, folderType, ref icon);
			// When no icon can be extracted, index 0 of imageList1 is used.
			if (icon == null)
				return 0;
			int itemIndex = 0;
			// Every call appends a new bitmap, so the image list only grows until
			// ClearAllListControls disposes it.
			imageList1.Images.Add(icon.ToBitmap());
			itemIndex = imageList1.Images.Count - 1;
			icon.Dispose();
			return itemIndex;
		}
		
		private void SetIconAndNodeForListViewItem(ref ListViewItem item, string folder)
		{
			TreeNode tmpNode = null;
			//firstly, we must try to find the checked node
			foreach(TreeNode node in this.checkedNodes)
			{
				if (folder.ToUpperInvariant() == FMTools.FolderPathFromTag(node.Tag).ToUpperInvariant())
				{
					tmpNode = node;
					break;
				}
			}
			//secondly, we must find the unchecked one in the tree nodes list
			if (tmpNode == null)
			  tmpNode = FMTools.FindNode(this.treeView1.Nodes, folder);
			if (tmpNode == null)
			{
				item.ImageIndex = SetIcon(folder, IconReader.EnumFolderType.Closed);
				item.Tag = null;
				return;
			}
			//!!!NOTE!!!important for the most operations
			item.ImageIndex = tmpNode.ImageIndex;
			item.Tag = tmpNode;
		}

		//draws the list view column header text
		private void ListViewDrawColumnHeader(ListView listView, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawText(TextFormatFlags.Default);
		}
		private const int NODE_LEFT_INDENT = 5;
		private const int NODE_WIDTH = 18;

		//this is the primary function of this class, this is the procedure which draws
		//the tree view by means of graphics methods
		private void TreeViewDrawNode(DrawTreeNodeEventArgs e)
		{
			int imageIdx = -1;
			int nodeLeftIndent = this.isOSVista ? NODE_LEFT_INDENT - 5 : NODE_LEFT_INDENT;
			int nodeWidth = NODE_WIDTH;
			int nodeIndent = NODE_WIDTH + 1;
			TreeNode node = e.Node;
			Graphics g = e.Graphics;
			Rectangle bRect = e.Bounds;
			TreeNodeStates state = e.State;

			// git rid of some errors
			if (node == null || node.Tag == null || node.Nodes == null)
				return;
			if (node.Level > 0)
				if (bRect.Y <= e.Node.Parent.Bounds.Y)
					return;
			// The columns are the expander at node_X, the checkbox at +18, the icon at +36 and the
			// text at +54. Example: a level-2 node on an older system is offset 5+2*19=43 pixels.
			int node_X = bRect.X + nodeLeftIndent + node.Level * nodeIndent;

			// clear back area of drawing
			g.FillRectangle(new SolidBrush(treeView1.BackColor), bRect);

			// draw selection background
			if (node.IsSelected)
			{
				Color clrSelected = Color.FromArgb(102, 102, 110);
				// The selection highlight starts one pixel before the icon column and spans the
				// icon plus the measured text.
				Rectangle cRect = new Rectangle(node_X - 1 + 2 * nodeWidth, bRect.Y,
					nodeWidth + (int)g.MeasureString(node.Text, treeView1.Font).Width + 2, bRect.Height);
				g.FillRectangle(new SolidBrush(clrSelected), cRect);
			}
			// plus/minus symbols for nodes with children
			if (((FolderData)node.Tag).Expandable && node.Nodes.Count > 0)
			{
				// In imageListStates, indices 0–4 are the classic set and 5–9 the Vista set.
				// Within a set, +0/+1/+2 are the unchecked, partly checked and checked boxes, and
				// +3/+4 are plus and minus. For example, an expanded node on Vista uses 5+4=9.
				imageIdx = this.isOSVista ? 5 : 0;
				imageIdx += node.IsExpanded ? 4 : 3;
				this.imageListStates.Draw(g, new Point(node_X, bRect.Y), imageIdx);
			}
			//draw check box
			if (((FolderData)node.Tag).Selectable)
			{
				imageIdx = this.isOSVista ? 5 : 0;
				if (node.Checked)
					imageIdx += 2;
				else
				{
					// An unchecked box is drawn partly checked when some monitored folder lies
					// beneath it. A trailing slash is added first so that "D:\Med" does not match
					// "D:\Media".
					bool hasGrayBox = false;
					string tmp = FMTools.FolderPathFromTag(node.Tag).ToLowerInvariant();
					if (!tmp.EndsWith(Path.DirectorySeparatorChar.ToString()))
						tmp += Path.DirectorySeparatorChar;
					foreach (string fldr in this.folders)
					{
						if (fldr.ToLowerInvariant().StartsWith(tmp))
						{
							hasGrayBox = true;
							break;
						}
					}
					if (hasGrayBox)
						imageIdx++;
				}
				this.imageListStates.Draw(g, new Point(node_X + nodeWidth, bRect.Y), imageIdx);
			}
			//draw picture
			imageIdx = node.IsSelected ? node.SelectedImageIndex : node.ImageIndex;
			if (imageIdx > -1)
				this.imageList1.Draw(g, new Point(node_X + 2 * nodeWidth, bRect.Y), imageIdx);
			//draw contents
			g.DrawString(node.Text, treeView1.Font, new SolidBrush(treeView1.ForeColor),
				new PointF(node_X + 3 * nodeWidth, bRect.Y));
		}

		private void FolderManagerDialog_Shown(object sender, System.EventArgs e)
		{
		}

		public void ApplyChanges()
		{
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
		}
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			bool iae = true;
			
			//clear temporary lists
			this._initialFolders.Clear();
			this._initialNotMonitoredFolders.Clear();

			DialogResult = iae ? DialogResult.OK : DialogResult.Cancel;
			// Nested folders are removed from the final list after the user confirms.
			cleanList();
			Close();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			//leave the place
			Close();
		}

		//refresh node icon if it has not been yet
		private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// A SelectedImageIndex of -1 means the open-folder icon has not been loaded yet. It is
			// fetched on first selection.
			if (e.Node.SelectedImageIndex == -1)
				e.Node.SelectedImageIndex = SetIcon(
					FMTools.FolderPathFromTag(e.Node.Tag),
					IconReader.EnumFolderType.Open);			
		}

		//expand the given node if this is neccessary
		private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			this.traverseTreeNode(e.Node);
		}

		//the root node is never collapsed
		private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			// Cancelling at level 0 keeps the root expanded, which FindNode relies on when it
			// starts at Nodes[0].
			e.Cancel = e.Node.Level == 0;
		}

		//refresh the child node if it has been changed
		private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			//This event occurs when we want to check not checkable node
			//cancell checking
			if (e.Node.Tag != null && !(e.Node.Tag as FolderData).Selectable)
			{
				e.Cancel = true;
				return;
			}
	
			//only user actions fill the children of the node
			if (!(e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse))
				return;

			// Children are enumerated before a user check, so that AfterCheck sees them and the
			// list rebuild covers them.
			this.traverseTreeNode(e.Node);
		}

		//SET CHECK VECTOR STATE DEPENDING ON THE CURRENT LIST AND EXPLORING CHECK NODE TO BE
		private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
		{
			//NOTE: TreeViewAction.Unknown is called on a programmaticaly check
			if (e.Action != TreeViewAction.ByKeyboard && e.Action != TreeViewAction.ByMouse)
				return;
			this.treeView1.BeginUpdate();
			string checkedName = FMTools.FolderPathFromTag(e.Node.Tag);
			bool shouldBeMonitored = e.Node.Checked;

			if (shouldBeMonitored)
			{
				//the folder may already be in the monitored folders list
				if (this.folders.IndexOf(checkedName) > -1)
				{
					int idx = this.checkedNodes.IndexOf(e.Node);
					if (idx == -1)
					{
						// The path is already monitored but was recorded under another node
						// showing the same folder. The old node and its subtree are unchecked and
						// replaced, so checkedNodes holds at most one node per path.
						for (int i = 0; i < this.checkedNodes.Count; i++)
						{
							TreeNode node = this.checkedNodes[i];
							if (checkedName.ToUpperInvariant() == FMTools.FolderPathFromTag(node.Tag).ToUpperInvariant())
							{
								node.Checked = false;
								this.forceCheckNodeRecursive(node);
								this.checkedNodes.Remove(node);
								break;
							}
						}
						this.checkedNodes.Add(e.Node);
					}
				}
				else if (!isParentCheckedRecursive(e.Node))
					AddFolderToFoldersList(checkedName, e.Node);
				else if (isSubfolderOfNOTMonitoredFolder(e.Node.Parent))
					AddFolderToFoldersList(checkedName, e.Node);
				//Remove the folder from NM folders list
				if (this.notMonitoredFolders.IndexOf(checkedName) != -1)
					this.notMonitoredFolders.Remove(checkedName);								
				TreeNode chknd = this.FindNode(checkedName);
				//removing nonmonitored folders - children from the list
				for (int i = this.notMonitoredFolders.Count - 1; i >= 0; i--)
				{
					string notMonFolder = this.notMonitoredFolders[i];
					if (notMonFolder.StartsWith(checkedName))
					{
						this.notMonitoredFolders.Remove(notMonFolder);
					}
					else if (!notMonFolder.StartsWith(@"\\"))
					{
						TreeNode nondnd = this.ForceFindNode(notMonFolder);
						if (nondnd == null)
							this.notMonitoredFolders.Remove(notMonFolder);
					}
				}
				//removing children folders from the monitored folder list which are checked now
				for (int i = this.folders.Count - 1; i >= 0; i--)
				{
					string monFolder = this.folders[i];
					// Network folders are resolved only when the checked node is itself a network
					// path, because ForceFindNode may have to browse the network to reach them.
					if (!monFolder.StartsWith(@"\\") || checkedName.StartsWith(@"\\"))
					{
						TreeNode nd = this.ForceFindNode(monFolder);//this procedure can go to the network 
						//resource only when the node has not been in the tree yet
						if (nd == null)
						{
							this.RemoveFolderFromFoldersList(monFolder);
							continue;
						}
						if (nd.Level <= chknd.Level)
							continue;
						//go up until the level of the checked node or the first not selectable node
						while (nd.Level > chknd.Level)
						{
							nd = nd.Parent;
							if (!(nd.Tag as FolderData).Selectable)
								break;
						}
						//if it has involved into our node, we must remove it from the list
						if (nd == chknd)
							this.RemoveFolderFromFoldersList(monFolder);
					}
				}
			}
			else
			{
				if (this.folders.IndexOf(checkedName) != -1)//since the node is unchecked we remove it from monitored folders
					this.RemoveFolderFromFoldersList(checkedName);
				TreeNode unchknd = this.FindNode(checkedName);
				//removing children folders from the monitored folders list which are unchecked ones
				for (int i = this.folders.Count - 1; i >= 0; i--)
				{
					string monFolder = this.folders[i];
					if (!monFolder.StartsWith(@"\\") || checkedName.StartsWith(@"\\"))
					{
						TreeNode nd = this.ForceFindNode(monFolder);
						if (nd == null)
						{
							this.folders.Remove(monFolder);
							continue;
						}
						//go up until the level of the unchecked node, a not monitored folder
						//or a not selectable node
						while (nd.Level > unchknd.Level)
						{
							nd = nd.Parent;
							string ndp = FMTools.FolderPathFromTag(nd.Tag);
							if (this.notMonitoredFolders.IndexOf(ndp) != -1 || !((nd.Tag as FolderData).Selectable))
								break;
						}
						if (nd == unchknd)
							this.folders.Remove(monFolder);
					}
				}
				//add unchecked node to the NMfolders list if only its parent is monitored
				if (this.isParentCheckedRecursive(e.Node))
				{
					if (this.notMonitoredFolders.IndexOf(checkedName) == -1)
						this.notMonitoredFolders.Add(checkedName);
					this.NMChildRemoveRecursive(e.Node, false);
				}
			}
			//Sinchronize the all nodes checked state
			this.CheckAllNodesCurrentlyInTree();
			this.treeView1.EndUpdate();
			//Update ListView with list of monitored folders
			updateListView();
		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count != 1)
				return;
			TreeNode node = listView1.SelectedItems[0].Tag as TreeNode;
			// The root node is not used directly, so its entry is resolved again by path.
			if (node != null && node.Level == 0)
				node = null;
			if (node == null)
			{
				string fldr = listView1.SelectedItems[0].Text;
				// map display names of the common folders to their paths
				if (fldr == new DirectoryInfo(this._desktop).Name)
					fldr = this._desktop;
				if (fldr == new DirectoryInfo(_myDoc).Name)
					fldr = this._myDoc;
				if (fldr == new DirectoryInfo(_myPic).Name)
					fldr = this._myPic;

				if (Directory.Exists(_myVideo))
					if (fldr == new DirectoryInfo(_myVideo).Name)
						fldr = this._myVideo;
				treeView1.BeginUpdate();
				node = this.ForceFindNode(fldr);
				//Put footprint
				listView1.SelectedItems[0].Tag = node;
				treeView1.EndUpdate();
			}
			if (node != null)
			{
				treeView1.SelectedNode = node;
				this.EnsureVisibleSelectedNode();
			}
		}

		private void EnsureVisibleSelectedNode()
		{
			int top;
			int bottom;

			Rectangle bounds = treeView1.SelectedNode.Bounds;

			top = bounds.Top;
			bottom = treeView1.SelectedNode.Bounds.Bottom;

			if (top < scrollPanel.VScroll.Value)
			{
				scrollPanel.ScrollPosition = new Point(0, top);
				return;
			}
			// The bounds are in tree coordinates, which equal the scroll offsets because the tree
			// is full height. The view scrolls just enough to put the node's top or bottom at the
			// panel edge.
			if (bottom > scrollPanel.VScroll.Value + scrollPanel.Height)
			{
				scrollPanel.ScrollPosition = new Point(0, bottom - scrollPanel.Height);
				return;
			}
		}


		private void listView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			this.ListViewDrawColumnHeader(sender as ListView, e);
		}

		private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			this.TreeViewDrawNode(e);
		}

		private void scrollPanel_Layout(object sender, LayoutEventArgs e)
		{
			// The tree width leaves room for the vertical bar while it is visible.
			treeView1.Width = scrollPanel.VScroll.Visible ? 
			  scrollPanel.Width - scrollPanel.VScroll.Width : scrollPanel.Width;
		}

		private void scrollPanel_VScroll_VisibleChanged(object sender, EventArgs e)
		{
			treeView1.Width = scrollPanel.VScroll.Visible ? 
			  scrollPanel.Width - scrollPanel.VScroll.Width : scrollPanel.Width;
		}
	}

}
