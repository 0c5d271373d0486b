/*
 * Managed mirror of the COM STGMEDIUM structure: medium type flag, its handle, and an optional
 * releasing object.
 */
#pragma warning disable 1591

namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public struct STGMEDIUM
    {
        public int tymed;
        public IntPtr unionmember;
        public IntPtr pUnkForRelease;
    }
}
