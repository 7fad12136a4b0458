/*
 * Resolves the Windows shell icon of one item, given by a PIDL inside an IShellFolder, and returns
 * it as a managed Icon. ExtractIcon first asks SHGetFileInfo for the icon, with flags built from
 * the requested size and open or closed state. If that call returns zero, it asks the folder for
 * an IExtractIcon to get an icon file and index, and DoExtractSmallIcon pulls a small icon from
 * that file with ExtractIconEx. The chosen handle is cloned into the caller's ref Icon, and the
 * native handles are then destroyed.
 */
using System;
using DrareLio;
using DrareLio.Shell;
namespace VReveal
{
    /// <summary>
    /// ICON 
    /// </summary>
    public class IconReader
    {
        /// <summary>
        /// Open adds SHGFI_OPENICON to the request; Closed adds nothing.
        /// </summary>
        public enum EnumFolderType : int { Open = 0, Closed=1 }
        /// <summary>
        /// Small maps to SHGFI_SMALLICON; any other value maps to SHGFI_LARGEICON.
        /// </summary>
        public enum EnumIconSize : int { Large = 0, Small=1 };

        /// <summary>
        /// Frees the native icon handles obtained from the shell calls below.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// ICONを取得
        /// </summary>
        /// <param name="psf">フォルダ</param>
        /// <param name="pidl">PIDL</param>
        public static void ExtractIcon(IShellFolder psf, IntPtr pidl, 
            IconReader.EnumIconSize size,
            IconReader.EnumFolderType folderType, ref System.Drawing.Icon ico)
        {
            // Supplies MAX_PATH, cbFileInfo, IID_IExtractIcon and the S_OK/S_FALSE codes used
            // below.
            Const myConst = new Const();
            int myiIconIndex=0;
            IntPtr ret;
            IntPtr hIcon = IntPtr.Zero;
            IExtractIcon myIExtractIcon = null;
            // Receives the icon file path from GetIconLocation; its capacity matches the MAX_PATH
            // passed with it.
            System.Text.StringBuilder szIconFile = new System.Text.StringBuilder(myConst.MAX_PATH);

            //SHGFI_PIDL =パス情報がpszPath ではなくpidlで割り当てられる。
            DrareLio.Shell.Types.SHGFI yFlag 
                = DrareLio.Shell.Types.SHGFI.SHGFI_PIDL
                | DrareLio.Shell.Types.SHGFI.SHGFI_SYSICONINDEX
                | DrareLio.Shell.Types.SHGFI.SHGFI_ICON
            ;
            if (IconReader.EnumFolderType.Open == folderType)
            {
                yFlag = yFlag | DrareLio.Shell.Types.SHGFI.SHGFI_OPENICON;
            }
            if (IconReader.EnumIconSize.Small == size)
            {
                yFlag = yFlag | DrareLio.Shell.Types.SHGFI.SHGFI_SMALLICON;
            }
            else
            {
                yFlag = yFlag | DrareLio.Shell.Types.SHGFI.SHGFI_LARGEICON;
            }

            // Always the directory attribute, whatever kind of item the PIDL names.
            DrareLio.Shell.Types.FILE_ATTRIBUTE yAttr
                = DrareLio.Shell.Types.FILE_ATTRIBUTE.FILE_ATTRIBUTE_DIRECTORY;

            DrareLio.Shell.Types.SHFILEINFO myFileInfo;
            myFileInfo = new DrareLio.Shell.Types.SHFILEINFO();
            ret = DrareLio.Shell.API.SHGetFileInfo(
                pidl,
                yAttr,
                ref myFileInfo,
                myConst.cbFileInfo, 
                yFlag
                );

            //正常に終了しました
            Guid yIID;
            // A zero return means SHGetFileInfo failed, so the IExtractIcon route is tried
            // instead.
            if (ret != IntPtr.Zero)
            {
                //SHGFI_PIDL および SHGFI_EXETYPE または SHGFI_SYSICONINDEX が
                //指定されている場合、hIcon メンバーはアイコンハンドルを受け取ります。
                //DestroyIcon 関数を使って不要になったアイコンハンドルを破棄します。
                hIcon = myFileInfo.hIcon;
            }
            else
            {
                //見つかりません！代わりの校。。
                //IExtractIconを普通のやり方で取ってくる。
                IntPtr yIunknown;
                yIID = myConst.IID_IExtractIcon;
                // Asks the folder for an IExtractIcon on exactly one child item, with no owner
                // window.
                ret = (IntPtr)psf.GetUIObjectOf(
                    IntPtr.Zero,
                    1,
                    new IntPtr[] { pidl },
                    ref yIID,
                    IntPtr.Zero,
                    out yIunknown);

                // GetIconLocation runs only when the interface was obtained; otherwise ret keeps
                // the failing code, and the next check falls back.
                if (ret.ToInt32() == myConst.S_OK)
                {
                    int yFlags = 0;
                    // Wraps the raw interface pointer as a typed COM object.
                    myIExtractIcon = (IExtractIcon)System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(yIunknown, typeof(IExtractIcon));
                    ret = (IntPtr)myIExtractIcon.GetIconLocation(
                        0,
                        szIconFile,
                        myConst.MAX_PATH,
                        ref myiIconIndex,
                        ref yFlags);

                    // Released right after use, because the path and index have already been
                    // copied into szIconFile and myiIconIndex.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(
                        myIExtractIcon);
                }

                //もし取得していたら、、
                if (ret.ToInt32() == myConst.S_OK)
                {
                    // The icon from the file is always extracted at small size, even when Large
                    // was requested.
                    string yszIconFile = string.IsNullOrEmpty(szIconFile.ToString()) ? "" : szIconFile.ToString();
                    ret = DoExtractSmallIcon(
                        yszIconFile,
                        myiIconIndex,
                        ref hIcon);
                }
                else
                {
                    // Falls back to whatever handle SHGetFileInfo left in myFileInfo.
                    hIcon = myFileInfo.hIcon;
                }
            }

            try
            {
                // The clone is taken before the finally block destroys the handle it was built
                // from; any exception leaves ico as it was passed in.
                ico = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(hIcon).Clone();
            }
            catch (System.Exception e)
            {
            }
            finally
            {
                DestroyIcon(myFileInfo.hIcon);
                DestroyIcon(hIcon);
            }
        }

        /// <summary>
        /// アイコンを取り出す
        /// </summary>
        /// <param name="szIconFile"></param>
        /// <param name="Index"></param>
        /// <param name="hIco"></param>
        /// <returns></returns>
        private static IntPtr DoExtractSmallIcon(
            string szIconFile,
            int Index,
            ref IntPtr hIco)
        {
            Const myConst = new Const();

            IntPtr ret = (IntPtr)myConst.S_OK;
            // With index -1 and no output arrays, ExtractIconEx returns the number of icons in the
            // file.
            int nIcons = DrareLio.Shell.API.ExtractIconEx(
                szIconFile,
                -1,
                null,
                null,
                0);

            // For example, with 3 icons an Index of 2 or -2 is kept and an Index of 5 becomes 0; a
            // file with no icons gives S_FALSE.
            bool yValid = false;

            //withinrange of list
            if (Math.Abs(Index) < nIcons)
            {
                yValid = true;
            }
            else if (nIcons > 0)
            {
                //out of range, but just use 0th
                Index = 0;
                yValid = true;
            }
            IntPtr[] phiconSmall = new IntPtr[1] { IntPtr.Zero };
            if (yValid)
            {
                // Extracts exactly one icon at Index into the small-icon array; the large array is
                // null.
                nIcons = DrareLio.Shell.API.ExtractIconEx(
                    szIconFile,
                    Index,
                    null,
                    phiconSmall,
                    1);

                // On a zero count, or when hIco is 1, the handle passed in is destroyed and
                // S_FALSE is returned; otherwise hIco takes the new small icon.
                if (nIcons <= 0 || phiconSmall == null
                    || hIco == (IntPtr)1)
                {
                    DestroyIcon(hIco);
                    ret = (IntPtr)myConst.S_FALSE;
                }
                else
                {
                    hIco = phiconSmall[0];
                }
            }
            else
            {
                // No icons in the file, so hIco is left unchanged.
                ret = (IntPtr)myConst.S_FALSE;
            }
            return ret;
        }
    }
  
}
