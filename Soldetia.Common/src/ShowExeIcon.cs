using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
namespace Soldetia.Common
{
    /// <summary>
    /// Wraps SHGetFileInfo and SendMessage so a ListView shows the system file icons.
    /// </summary>
    public class ShowExeIcon
    {
        public static uint SHGFI_ICON = 0x000000100;     // get icon
        public static uint SHGFI_DISPLAYNAME = 0x000000200;     // get display name
        public static uint SHGFI_TYPENAME = 0x000000400;     // get type name
        public static uint SHGFI_ATTRIBUTES = 0x000000800;     // get attributes
        public static uint SHGFI_ICONLOCATION = 0x000001000;     // get icon location
        public static uint SHGFI_EXETYPE = 0x000002000;     // return exe type
        public static uint SHGFI_SYSICONINDEX = 0x000004000;     // get system icon index
        public static uint SHGFI_LINKOVERLAY = 0x000008000;     // put a link overlay on icon
        public static uint SHGFI_SELECTED = 0x000010000;     // show icon in selected state
        /// <summary>
        /// This is zero, so OR-ing it into a flag set adds nothing; large icons are what you get
        /// when SHGFI_SMALLICON is absent.
        /// </summary>
        public static uint SHGFI_LARGEICON = 0x000000000;
        public static uint SHGFI_SMALLICON = 0x000000001;     // get small icon
        public static uint SHGFI_OPENICON = 0x000000002;     // get open icon
        public static uint SHGFI_SHELLICONSIZE = 0x000000004;     // get shell size icon
        public static uint SHGFI_PIDL = 0x000000008;     
        public static uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        public static uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        public static uint LVM_FIRST = 0x1000;
        /// <summary>
        /// LVM_FIRST + 3 gives 0x1003.
        /// </summary>
        public static uint LVM_SETIMAGELIST = (LVM_FIRST + 3);
        public static uint LVSIL_NORMAL = 0;
        public static uint LVSIL_SMALL = 1;
        [StructLayout(LayoutKind.Sequential)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public int dwAttributes;
            /// <summary>
            /// The 80-character sizes are part of the marshalled struct layout, and
            /// Marshal.SizeOf(shinfo) depends on them.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=80)]
            public string szTypeName; 
        }
        [DllImport("Shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, int cbfileInfo ,
         uint uFlags); 
         [DllImport("User32.DLL")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        [DllImport("User32.DLL")]
        public static extern bool DestroyIcon(IntPtr hIcon);
         public void ListViewSysImages(ListView AListView)
         {
             SHFILEINFO shinfo = new SHFILEINFO();
             // With SHGFI_SYSICONINDEX the return value is the system image list handle, not a
             // success flag; the empty path is enough to get the list.
             IntPtr himagel = SHGetFileInfo("", 0,ref shinfo, Marshal.SizeOf(shinfo), 
              SHGFI_SHELLICONSIZE | SHGFI_SYSICONINDEX|SHGFI_LARGEICON);//列表视图中的大图标 且大小为（32*32） 
             // Attaching the system list means an item's ImageIndex from FileIconIndex refers
             // directly into that list.
             SendMessage(AListView.Handle, LVM_SETIMAGELIST, (IntPtr)LVSIL_NORMAL, himagel);
             himagel = SHGetFileInfo("", 0, ref shinfo, Marshal.SizeOf(shinfo),
         SHGFI_SHELLICONSIZE | SHGFI_SYSICONINDEX | SHGFI_SMALLICON);
             SendMessage(AListView.Handle, LVM_SETIMAGELIST, (IntPtr)LVSIL_SMALL, himagel);
         }
        /// <summary>
        /// Returns the icon index in the system image list for the given path. It is valid only
        /// after ListViewSysImages has attached that list.
        /// </summary>
        public int FileIconIndex(string AFileName) //得到图标索引号
         {
             SHFILEINFO shinfo = new SHFILEINFO();
             // The return value is ignored, so if the call fails, the struct's zero iIcon is
             // returned.
             SHGetFileInfo(AFileName, 0, ref shinfo, Marshal.SizeOf(shinfo),
                 SHGFI_SYSICONINDEX     //得到系统图标的索引值
             );
             return shinfo.iIcon;
         }
         public void BindExeToListView(ListView AListView, DataTable dt,string textColumn,string urlColumn,string root)
         {
             AListView.Items.Clear();
             AListView.BeginUpdate();
             foreach (DataRow dr in dt.Rows)
             {
                 // root is joined to the path by plain concatenation, so it must already end with
                 // the separator the stored paths expect.
                 string filePath = root + dr[urlColumn].ToString();
                 // This resends both image lists on every row, and it never runs for an empty
                 // table. With zero rows the view keeps whatever image list it had before.
                 ListViewSysImages(AListView);
                 ListViewItem Item = new ListViewItem();
                 Item.Text = dr[textColumn].ToString();
                 // Tag holds the same full path as filePath, for the caller to use when an item is
                 // activated.
                 Item.Tag = root + dr[urlColumn].ToString();
                 Item.ImageIndex = FileIconIndex(filePath);
                 AListView.Items.Add(Item);
             }
             AListView.EndUpdate();
         }
        public static Icon SetIcon(string FileName)
        {
            SHFILEINFO shinfo= new SHFILEINFO();
            uint flag = SHGFI_LARGEICON | SHGFI_ICON|SHGFI_USEFILEATTRIBUTES;
            Icon icon = null;
            // Passes 100 as the attributes. A null Icon is returned when the result is not
            // positive; otherwise the icon is copied and the handle the call made is destroyed.
            int i= (int)SHGetFileInfo(FileName, 100,ref shinfo,Marshal.SizeOf(shinfo), flag);//函数调用
            if (i>0)//成功提取图标
            {
                icon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
                DestroyIcon(shinfo.hIcon);
            }
            return icon;            
        }
    }
}
