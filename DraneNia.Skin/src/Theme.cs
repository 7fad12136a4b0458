/*
 * Holds what skinned controls draw from: a resource manager, a ThemeSettings object of corner
 * paddings, sizes and image attributes, and a per-instance bitmap cache keyed by resource name.
 * The constructors are protected, so a theme comes from a subclass, which is also what sets
 * Resources and Settings.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace DraneNia.Skin
{
    /// <summary>
    /// Theme class - inherits from System.ComponentModel.Component so we'll appear in
    /// the component designer.  Kept out of the toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class Theme : ThemeComponent
	{
        private System.ComponentModel.IContainer components;
        [NonSerialized]
        private ResourceManager _resources;
        [NonSerialized]
        private ThemeSettings _settings;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),EditorBrowsable(EditorBrowsableState.Never)]
        protected ResourceManager Resources
        {
            get { return this._resources; }
            set { this._resources = value; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),EditorBrowsable(EditorBrowsableState.Never)]
        public ThemeSettings Settings
        {
            get { return this._settings; }
            set { this._settings = value; }
        }

        /// <summary>
        /// A plain set of fields read by skinned controls. The protected constructor means only a
        /// subclass can create one, and each construction writes a line to the console.
        /// </summary>
        public class ThemeSettings
        {
            public Padding ProgressBarCorners;
            public Padding ButtonCorners;
            public Padding GroupBoxCorners;
            public Padding GroupBoxHeaderCorners;
            public Padding TextBoxCorners;
            public Padding InfoBoxCorners;
            
            public Padding TrackBarCorners;
            public Point TrackBarKnobHotPoint;
            public int TrackBarTickOffset;
            public int TrackBarHeight;

            public Padding ScrollBarCorners;
            public Size ScrollBarButtonSize;
            public int ScrollBarMinThumbSize;

            public Padding ListBoxItemCorners;

            public ImageAttributes DisabledImageAttr;
            public ImageAttributes OverImageAttr;

            protected ThemeSettings()
            {
            	Console.WriteLine("ThemeSettings");
            }
        }
		/// <summary>
		/// Entries are never removed here, so every caller gets the same Bitmap instance for a
		/// name. Disposing it would break later callers.
		/// </summary>
		Dictionary<string,Bitmap> _bitmapCache = new Dictionary<string, Bitmap>();

		protected Theme()
        {
            this.InitializeComponent();
        }
        protected Theme(System.ComponentModel.IContainer container)
        {
            // Registering with the container lets the designer's container dispose this theme with
            // its other components.
            container.Add(this);
            this.InitializeComponent();
        }
        /// <summary>
        /// Returns null when no ResourceManager is set. A name the manager cannot find is cached as
        /// null, so later calls return null without another lookup. A resource that is not a Bitmap
        /// makes the cast throw.
        /// </summary>
        public Bitmap GetImage(string resString)
		{
			if(this._resources != null)
			{
				if(!_bitmapCache.ContainsKey(resString))
				{
					_bitmapCache.Add(resString,((Bitmap)this._resources.GetObject(resString)));
				}
				return _bitmapCache[resString];
			}
			return null;
		}
    }
}
