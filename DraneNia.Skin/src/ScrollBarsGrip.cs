/*
 * A plain Control whose members hide a set of inherited Control properties from the Properties
 * window, XML serialization and code completion. The accessibility members, AllowDrop and
 * CausesValidation return fixed values and push those same values to the base control whatever is
 * assigned. The rest are auto-properties that hold their own values, separate from the base
 * Control ones.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace DraneNia.Skin
{
    public class ScrollBarsGrip : Control
    {
        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public AccessibleRole AccessibleRole
        {
            get
            {
                return AccessibleRole.Default;
            }

            set
            {
                // The assigned value is discarded; base.AccessibleRole is reset to Default on
                // every set.
                base.AccessibleRole = AccessibleRole.Default;
            }
        }

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public string AccessibleName
        {
            get
            {
                return "";
            }

            set
            {
                base.AccessibleName = "";
            }
        }
        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public string AccessibleDescription
        {
            get
            {
                return "";
            }

            set
            {
                base.AccessibleDescription = "";
            }
        }
        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public bool AllowDrop
        {
            get
            {
                return false;
            }

            set
            {
                base.AllowDrop = false;
            }
        }

        /// <summary>
        /// These members hide rather than override, so setting Anchor, Dock, Size and the like
        /// through a ScrollBarsGrip reference only stores a value here and leaves layout unchanged,
        /// while a Control-typed reference still reaches the base property.
        /// </summary>
        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public AnchorStyles Anchor {get;set;}

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public bool CausesValidation
        {
            get
            {
                return true;
            }

            set
            {
                base.CausesValidation = true;
            }
        }
        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public ContextMenuStrip ContextMenuStrip { get; set; }

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public DockStyle Dock {get;set;}

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public Font Font {get;set;}

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public Color ForeColor { get; set; }

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public ImeMode ImeMode { get; set; }

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public Padding Margin { get; set; }

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public Size MaximumSize {get;set;}

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public Padding Padding { get; set; }

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public RightToLeft RightToLeft { get; set; }

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public Size Size {get;set;}

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public int TabIndex { get; set; }

        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public bool TabStop { get; set; }

        /// <summary>
        /// Control.Text is virtual, but this declaration hides it instead of overriding it, so code
        /// using a Control reference still reads and writes the base Text.
        /// </summary>
        [Browsable(false), XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public string Text {get;set;}
    }

}
