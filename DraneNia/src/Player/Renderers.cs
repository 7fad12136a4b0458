/*
 * Remotable wrapper over a native renderer handle from mdspproc.dll that it receives already
 * created and does not release. It keeps local copies of the primary render rectangle, the
 * selection rectangle and colour, and the compare and switch state, and it pushes each change to
 * native code, mostly followed by Common.CheckResult. The compare line is stored as a fraction of
 * the primary rectangle's width, and LinePosition converts it to and from a pixel x. Changing the
 * primary rectangle therefore re-sends a recomputed line position. Setting CompareMode clears
 * switch mode, and setting SwitchMode clears compare mode.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

using DraneNia.Core;

namespace DraneNia.Player
{
    public class Renderers : MarshalByRefObject, IRenderers
    {
        #region Imported Functions
        #pragma warning disable 414
        internal class ImportedFunctions
        {
            const string DLL_NAME = "mdspproc.dll";
            
            /// <summary>
            /// mask carries the RenderTarget value, selecting which target the rectangle applies
            /// to.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "wRenderersSetRect")]
            public static extern int dll_SetRect(IntPtr hRenderers, RECT dstRect, int mask);

            [DllImport(DLL_NAME, EntryPoint = "wRenderersSetSelectionRect")]
            public static extern int dll_SetSelectionRect(IntPtr hRenderers, RECT roiRect, uint selectionRectColor);
            
            [DllImport(DLL_NAME, EntryPoint = "wRenderersRequestReset")]
            public static extern int dll_RequestReset(IntPtr hRenderers);
            
            [DllImport(DLL_NAME, EntryPoint = "wRenderersSetCompare")]
            public static extern int dll_SetCompare(IntPtr hRenderers, int lineX);

            [DllImport(DLL_NAME, EntryPoint = "wRenderersSetFlags")]
            public static extern int dll_SetRendererFlags(IntPtr hRenderers, uint lineX);

            [DllImport(DLL_NAME, EntryPoint = "wRenderersSetBkGndColor")]
            public static extern int dll_SetBkGndColor(IntPtr hRenderers, uint color, int mask);

            [DllImport(DLL_NAME, EntryPoint = "wRenderersRepaint")]
            public static extern int dll_Repaint(IntPtr hRenderers);

            /// <summary>
            /// pRoi is filled by the native side with the region that was captured.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "wRenderersSnapshot", CharSet=CharSet.Unicode)]
            public static extern int dll_Snapshot(IntPtr hRenderers, [MarshalAsAttribute(UnmanagedType.LPWStr)] string fileName, int width, int height, bool enhanced, ref RECT pRoi);
            
            [DllImport(DLL_NAME, EntryPoint = "wRenderersRenderImages", CharSet = CharSet.Unicode)]
            public static extern int dll_RenderImages(IntPtr hRenderers, [MarshalAsAttribute(UnmanagedType.LPWStr)] string origFileName, [MarshalAsAttribute(UnmanagedType.LPWStr)] string enhFileName);

            [DllImport(DLL_NAME, EntryPoint = "wRenderersLockFrame")]
            public static extern int dll_LockFrame(IntPtr hRenderers, bool locked);
            
            [DllImport(DLL_NAME, EntryPoint = "wRenderersAddRenderer")]
            public static extern int dll_AddRenderer(IntPtr hRenderers, IntPtr hWnd, int renderrerType);
        }
        #pragma warning restore 414

        /// <summary>
        /// Stores the handle as given; every later call passes it to native code unchecked.
        /// </summary>
        public Renderers(IntPtr hRenderers)
        {
            _hRenderers = hRenderers;
        }
        #endregion

        // This is required to prevent the remoting system for trying to
        // garbage collect this object before it goes out of scope
        public override object InitializeLifetimeService()
        {
            return null;
        }
        
        public void AddRenderer(IntPtr hWnd, RendererType rendererType)
        {
            ImportedFunctions.dll_AddRenderer(_hRenderers, hWnd, (int)rendererType);
            Common.CheckResult();
        }

        public void Repaint()
        {
            ImportedFunctions.dll_Repaint(_hRenderers);
            Common.CheckResult();
        }

        public void RequestReset()
        {
	        ImportedFunctions.dll_RequestReset(_hRenderers);
	        Common.CheckResult();
        }

        /// <summary>
        /// target is not consulted: only the primary rectangle is kept locally, so this always
        /// returns the last primary rectangle.
        /// </summary>
        public Rectangle GetRenderRect(RenderTarget target)
        {
            return _dstRect;
        }

        /// <summary>
        /// Converts position and size into edges: X=10, Y=20, Width=100, Height=50 becomes left 10,
        /// top 20, right 110, bottom 70.
        /// </summary>
        public void SetRenderRect(Rectangle dst, RenderTarget target)
        {
            RECT dstRECT = new RECT();
            dstRECT.left   = dst.X;
            dstRECT.top    = dst.Y;
            dstRECT.right  = dst.Right;
            dstRECT.bottom = dst.Bottom;
            
            ImportedFunctions.dll_SetRect(_hRenderers, dstRECT, (int)target);
            Common.CheckResult();

            // store locally
            if (target == RenderTarget.Primary)
            {
                // The rectangle is stored before LinePosition is read, so the line keeps its
                // fraction. With _lineX 0.5, left 10 and width 100, x = 60 is sent.
                _dstRect = dst;
                ImportedFunctions.dll_SetCompare(_hRenderers, LinePosition);
            }
        }

        
        /// <summary>
        /// Changing the colour re-sends the current selection rectangle so native code picks the
        /// colour up.
        /// </summary>
        public Color SelectionRectColor { get { return _selectionRectColor; } set { _selectionRectColor = value; SetSelectionRect(_selectionRect); } }

        public Rectangle SelectionRect 
        { 
            get { return _selectionRect; }
            set { _selectionRect = value; SetSelectionRect(_selectionRect); }
        }

        /// <summary>
        /// The colour travels as its ARGB value reinterpreted as uint; the default 0x00FFFFFF is
        /// white with zero alpha.
        /// </summary>
        private void SetSelectionRect(Rectangle dst)
        {
            RECT dstRECT = new RECT();
            dstRECT.left = dst.X;
            dstRECT.top = dst.Y;
            dstRECT.right = dst.Right;
            dstRECT.bottom = dst.Bottom;

            ImportedFunctions.dll_SetSelectionRect(_hRenderers, dstRECT, (uint)(_selectionRectColor.ToArgb()));
            Common.CheckResult();
        }

        /// <summary>
        /// On puts the line at the middle of the primary rectangle (fraction 0.5); off sets -1,
        /// which LinePosition reports as -1. Switch mode is cleared after the native call.
        /// </summary>
        public bool CompareMode
        {
            set
            {
                _compareMode = value;
                _lineX = _compareMode ? 0.5f : -1f;
                ImportedFunctions.dll_SetCompare(_hRenderers, LinePosition);
                Common.CheckResult();
                _switchMode = false;
            } 
            get { return _compareMode; }
        }
        /// <summary>
        /// On puts the line at the right edge (fraction 1); off sets -1. Either value also clears
        /// compare mode.
        /// </summary>
        public bool SwitchMode
        {
            set
            {
                _switchMode = value;
                _compareMode = false;
                _lineX = _switchMode ? 1f : -1f;
                ImportedFunctions.dll_SetCompare(_hRenderers, LinePosition);
                Common.CheckResult();
            }
            get { return _switchMode; }
        }

        public void SetBackColor(Color backColor, RenderTarget renderTarget)
        {
            ImportedFunctions.dll_SetBkGndColor(_hRenderers, (uint)backColor.ToArgb(), (int)renderTarget);
            Common.CheckResult();
        }

        /// <summary>
        /// roi is purely an output here: temp starts zeroed, native code fills it, and the edges
        /// become a rectangle, e.g. left 5, right 105 gives Width 100.
        /// </summary>
        public void Snapshot(string fileName, int width, int height, bool enhanced, ref Rectangle roi)
        {
	        RECT temp = new RECT();
	        ImportedFunctions.dll_Snapshot(_hRenderers, fileName, width, height, enhanced, ref temp);
	        Common.CheckResult();
	        roi.X = temp.left;
	        roi.Y = temp.top;
	        roi.Width = temp.right - temp.left;
	        roi.Height = temp.bottom - temp.top;
        }
        
        /// <summary>
        /// The getter maps a negative or NaN fraction to -1; the !(&gt;= 0) form catches NaN too.
        /// The setter works only in compare mode: value 35 with left 10 and width 100 stores 0.25.
        /// A zero width yields an infinite or NaN fraction rather than an exception, because the
        /// division is in float.
        /// </summary>
        public int LinePosition
        {
            get
            {
                if (!(_lineX >= 0))
                {
                    return -1;
                }
                else
                {
                    return (int)(_lineX*_dstRect.Width + _dstRect.Left);
                }
            }
            set
            {
                if (_compareMode)
                {
                    _lineX = (float)(value - _dstRect.Left) / (float)_dstRect.Width;
                    ImportedFunctions.dll_SetCompare(_hRenderers, value);
                    Common.CheckResult();
                }
            }
        }

        public void SetRendererFlags(RendererFlags flags)
        {
            ImportedFunctions.dll_SetRendererFlags(_hRenderers, (uint)flags);
        }
        
        public void RenderImages(string origFileName, string enhFileName, Size frameSize)
        {
            ImportedFunctions.dll_RenderImages(_hRenderers, origFileName, enhFileName);
            Common.CheckResult();
        }
        
        public void LockFrame(bool locked)
        {
            ImportedFunctions.dll_LockFrame(_hRenderers, locked);
            Common.CheckResult();
        }

        /// <summary>
        /// Last rectangle set for RenderTarget.Primary; LinePosition converts against it.
        /// </summary>
        private Rectangle _dstRect;
        private Rectangle _selectionRect;
        private bool _compareMode;
        private bool _switchMode;
        /// <summary>
        /// Line position as a fraction of the primary width; -1 means no line.
        /// </summary>
        private float _lineX;
        private IntPtr _hRenderers = new IntPtr(0);
        private Color _selectionRectColor = Color.FromArgb(unchecked((int)0x00FFFFFF));
    }
}
