/*
 * Returns a drive's volume serial number as lowercase hex by calling the Win32
 * GetVolumeInformation function.
 */
using System.Runtime.InteropServices;

namespace Soldetia.Common
{
    /// <summary>
    /// 取序号类
    /// </summary>
    public class GetVol
    {
        /// <summary>
        /// 采用Win32的API(GetVolumeInformation)取机器序号
        /// </summary>
        /// <param name="drvID">磁盘名字符串</param>
        /// <returns>序号</returns>
        public static string GetVolOf(string drvID)
        {
            int serNum, mcl, vfsFlags;
            serNum = mcl = vfsFlags = 0;
            string volNameBuf = null, fileName = null;

            // drvID is a drive letter, so "C" becomes the root path "C:\". The API's return value
            // is not checked, and if the call fails serNum stays 0.
            GetVolumeInformation(drvID + ":\\", volNameBuf, 256, ref serNum,
                mcl, vfsFlags, fileName, 256);

            // For example, 0x1A2B3C4D gives "1a2b3c4d".
            return serNum.ToString("x");
        }
        
        [DllImport("kernel32.dll")]
        private static extern int GetVolumeInformation(
        string lpRootPathName,
        string lpVolumeNameBuffer,
        int nVolumeNameSize,
        ref int lpVolumeSerialNumber,
        int lpMaximumComponentLength,
        int lpFileSystemFlags,
        string lpFileSystemNameBuffer,
        int nFileSystemNameSize
        );

    }
}
