/*
 * Wraps a ScrollPanelCommon so that it behaves like one scrollable control. The inner panel
 * creates the two scroll bars and the grip, but they are added here as its siblings, so they stay
 * still while the inner panel moves. Mouse, click and drag events from the inner panel are raised
 * again on this control. Outside design mode, Controls, Cursor, ClientRectangle and the scroll
 * settings are redirected to the inner panel. A layout of this control or of the inner panel makes
 * the inner panel resize itself and show the bars it needs.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace DraneNia.Skin
{
	public class ScrollPanel : Control
	{
		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private ScrollPanelCommon _innerPanel;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
            this.SuspendLayout();
            this.ResumeLayout(false);

		}
		#endregion
		

		[XmlIgnore, BrowsableAttribute(false), EditorBrowsable(EditorBrowsableState.Never)]
		public ScrollPanelCommon InnerPanel { get { return _innerPanel; } } 
		

		public ScrollPanel()
		{
			InitializeComponent();

			// The inner panel must exist before the next lines, because VScroll, HScroll and
			// ScrollGrip are read from it and return null until then.
			this._innerPanel = new ScrollPanelCommon();
			
			//In ScrollPanel, there are 4 controls: _vscroll, _hscroll and _innerPanel + th escroll grip (not exposed)
			base.Controls.Add(this.VScroll);
			// base.Controls is used because the new Controls property below would redirect these
			// additions into the inner panel. Adding the bars and grip before the inner panel puts
			// them earlier in the collection, which in WinForms z-order draws them above the
			// panel.
			base.Controls.Add(this.HScroll);
			base.Controls.Add(this.ScrollGrip);
			base.Controls.Add(_innerPanel);
			
			//Several events are handled by proxying into the inner panel while others get out of the way
            _innerPanel.MouseWheel += new MouseEventHandler(panel_MouseWheel);
            _innerPanel.MouseMove += new MouseEventHandler(panel_MouseMove);
            _innerPanel.MouseDown += new MouseEventHandler(panel_MouseDown);
            _innerPanel.MouseUp += new MouseEventHandler(panel_MouseUp);
            _innerPanel.DragEnter += new DragEventHandler(panel_DragEnter);
            _innerPanel.DragDrop += new DragEventHandler(panel_DragDrop);
            _innerPanel.Click += new EventHandler(panel_Click);
            _innerPanel.DoubleClick += new EventHandler(panel_DoubleClick);
			
			// These handlers only act in design mode, where they collapse the inner panel, bars
			// and grip to zero size.
			_innerPanel.Layout += new LayoutEventHandler(scrollControls_Layout);
			VScroll.Layout += new LayoutEventHandler(scrollControls_Layout);
			HScroll.Layout += new LayoutEventHandler(scrollControls_Layout);
			ScrollGrip.Layout += new LayoutEventHandler(scrollControls_Layout);
			
			_innerPanel.Location = new Point(0,0);
            // This takes the outer size at construction time. The first layout pass replaces it
            // through ResizeRenderRect.
            _innerPanel.Size = Size;
		}
		
		/// <summary>
		/// Each panel_* handler re-raises the inner panel's event on this control, so subscribers
		/// to ScrollPanel receive input that lands on the inner panel. In design mode nothing is
		/// forwarded.
		/// </summary>
		private void panel_Click(object sender, EventArgs e)
		{
			if (!DesignMode) this.OnClick(e);
		}
		private void panel_DoubleClick(object sender, EventArgs e)
		{
			if (!DesignMode) this.OnDoubleClick(e);
		}
		
		private void panel_DragEnter(object sender, DragEventArgs e)
		{
			if (!DesignMode) this.OnDragEnter(e);
		}
		private void panel_DragDrop(object sender, DragEventArgs e)
		{
			if (!DesignMode) this.OnDragDrop(e);
		}
		
		private void panel_MouseUp(object sender, MouseEventArgs e)
		{
			if (!DesignMode) this.OnMouseUp(e);
		}
		private void panel_MouseDown(object sender, MouseEventArgs e)
		{
			if (!DesignMode) this.OnMouseDown(e);
		}
		private void panel_MouseMove(object sender, MouseEventArgs e)
		{
			if (!DesignMode) this.OnMouseMove(e);
		}
		private void panel_MouseWheel(object sender, MouseEventArgs e)
		{
			if (!DesignMode) this.OnMouseWheel(e);
		}
		

		
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);	
			
			// A layout caused by a scroll bar or the grip does not rerun the resize. Only the
			// inner panel or this control trigger it.
			if (levent.AffectedControl == _innerPanel || levent.AffectedControl == this)
			{
				_innerPanel.ResizeRenderRect();
			}
		}
		
		void scrollControls_Layout(object sender, LayoutEventArgs e)
		{
			if (DesignMode && sender != null)
				((System.Windows.Forms.Control)sender).Size = new System.Drawing.Size(0,0);
		}
		
		#region Handle Scroll Events
		
		private bool HScrollIsVisible { get  { return HScroll != null && HScroll.Visible; } }
		private bool VScrollIsVisible { get  { return VScroll != null && VScroll.Visible; } }
		
		/// <summary>
		/// False in design mode. The setters below then keep their value locally and do not touch
		/// the inner panel.
		/// </summary>
		protected bool CanPassToInnerPanel
		{
			get
			{
				return (!DesignMode && (_innerPanel != null));
			}
		}
		
		private bool _mouseScroll;
		/// <summary>
		/// The getter returns the local copy, which can differ from the inner panel's field if that
		/// field is set directly on the panel.
		/// </summary>
		public bool MouseScroll 
		{ 
			get { return _mouseScroll; } 
			set 
			{
				_mouseScroll = value;
				if (CanPassToInnerPanel)
					this._innerPanel.MouseScroll = value;
			} 
		}
		
		private bool _autoScroll;
		/// <summary>
		/// The inner panel moves itself when scrolled only while its AutoScroll is true, so the
		/// value set here decides whether scroll bar changes move the content.
		/// </summary>
		public bool AutoScroll 
		{ 
			get { return _autoScroll; } 
			set 
			{
				_autoScroll = value;
				if (CanPassToInnerPanel)
					this._innerPanel.AutoScroll = value;
			} 
		}
		
		public Point ScrollPosition
		{
			get
			{
				if (CanPassToInnerPanel)
					return this._innerPanel.ScrollPosition;
				// Point.Empty is returned in design mode or before the inner panel exists.
				return Point.Empty;
			}
			set
			{
				if (CanPassToInnerPanel)
					this._innerPanel.ScrollPosition = value;
			}
		}
		
		//Override Cursor to pass it to the inner panel as any children added are added to that panel
		public new Cursor Cursor
		{
			get
			{
				if (CanPassToInnerPanel)
					return this._innerPanel.Cursor;
				return base.Cursor;
			}
			set
			{
				if (CanPassToInnerPanel)
					this._innerPanel.Cursor = value;
				else
					base.Cursor = value;
			}
		}
		
		//THIS IS THE KEY DIFFERENCE.... precludes drawing off the panel
		public new Rectangle ClientRectangle
		{
			// This limits drawing to the area both controls share. For example, an outer client
			// area of 200x100 and an inner client area of 500x80 intersect to (0,0,200,80).
			// Because the property is declared with new, only callers using a ScrollPanel
			// reference get this result.
			get
			{
				if (!CanPassToInnerPanel)
					return base.ClientRectangle;
				else
					return Rectangle.Intersect(base.ClientRectangle, _innerPanel.ClientRectangle);
			}
		}
		
		/// <summary>
		/// Comes from the inner panel. The attributes let the designer serialize the bar's own
		/// properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),RefreshProperties(RefreshProperties.All)]
		public ScrollBarHorizontal HScroll
		{
			get
			{
				if (_innerPanel != null)
					return _innerPanel.HScroll;
				return null;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),RefreshProperties(RefreshProperties.All)]
		public ScrollBarVertical VScroll
		{
			get
			{
				if (_innerPanel != null)
					return _innerPanel.VScroll;
				return null;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),RefreshProperties(RefreshProperties.All)]
		public ScrollBarsGrip ScrollGrip
		{
			get
			{
				if (_innerPanel != null)
					return _innerPanel.ScrollGrip;
				return null;
			}
		}

		public new System.Windows.Forms.Control.ControlCollection Controls
		{
			get
			{
				// Children added through this property land in the inner panel, so they scroll.
				// The bars and grip stay in base.Controls.
				if (this.CanPassToInnerPanel)
					return this._innerPanel.Controls;
				else
					return base.Controls;
			}
		}

        //Theme property is what makes skinning all this work
        public new Theme Theme
        {
			get
			{
				return base.Theme;
			}
			set
			{
				// The theme is applied to the inner panel and to both bars, but not to ScrollGrip.
				base.Theme = value;
				if(_innerPanel != null)
	                _innerPanel.Theme = value;
				if(this.HScroll != null)
	           		this.HScroll.Theme = value;
				if(this.VScroll != null)
	            	this.VScroll.Theme = value;
			}			
        }

        #endregion
	}
}
