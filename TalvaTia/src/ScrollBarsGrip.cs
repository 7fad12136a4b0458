/*
 * Defines a Control that hides many inherited properties from the designer, IntelliSense and XML
 * serialization by redeclaring them with the new modifier. Some of these return a fixed value and
 * push that value into the base control whenever they are set, whatever value is assigned. The
 * rest are auto-properties with their own storage, so values assigned through a ScrollBarsGrip
 * reference stay there and do not change the base control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using System.ComponentModel;
using System.Windows.Forms;

namespace TalvaTia
{
	public class ScrollBarsGrip : Control
	{
		#region new props
		[ XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new AccessibleRole AccessibleRole { get { return AccessibleRole.Default; }
		set{ base.AccessibleRole = AccessibleRole.Default; } }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public new String AccessibleName { get { return ""; }
		// Any assigned name is discarded and the base name is cleared.
		set{ base.AccessibleName = "";} }
		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new String AccessibleDescription { get { return ""; }
		set{ base.AccessibleDescription = ""; } }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public new bool AllowDrop { get { return false;   }
		// Drag-and-drop stays disabled on the base control whatever is assigned.
		set{ base.AllowDrop = false;   } }
		[XmlIgnore,EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new System.Windows.Forms.AnchorStyles Anchor { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public bool CausesValidation { get { return true; }
		// Validation stays enabled on the base control whatever is assigned.
		set{ base.CausesValidation = true; } }
		[XmlIgnore,EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new System.Windows.Forms.ContextMenuStrip ContextMenuStrip { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public new System.Windows.Forms.DockStyle Dock { get; set; }
		[XmlIgnore,EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new System.Drawing.Font Font { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public new System.Drawing.Color ForeColor { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public new System.Windows.Forms.ImeMode ImeMode { get; set; }
		[XmlIgnore,EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new System.Windows.Forms.Padding Margin { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public new System.Drawing.Size MaximumSize { get; set; }
		[XmlIgnore,EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new System.Windows.Forms.Padding Padding { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public new System.Windows.Forms.RightToLeft RightToLeft { get; set; }
		[XmlIgnore,EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new System.Drawing.Size Size { get; set; }
		[XmlIgnore, EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new int TabIndex { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, Browsable(false)]
		public new bool TabStop { get; set; }
		[XmlIgnore,EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new String Text { get; set; }
		#endregion
	}
}
