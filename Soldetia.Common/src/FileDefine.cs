/*
 * Holds upload limits: the blocked extensions .exe, .bat and .reg, and a size cap of 104,857,600
 * bytes.
 */
namespace Soldetia.Common
{
    public class FileDefine
    {
        /// <summary>
        /// 禁止上传的文件格式
        /// </summary>
        public readonly string[] FileFormat = { ".exe", ".bat", ".reg" };

        /// <summary>
        /// 允许上传的文件的最大值
        /// </summary>
        public readonly int FileLength = 1024 * 1024 * 100;
    }
}
