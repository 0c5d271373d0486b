/*
 * Holds the login state for the whole process in static members, with no locking or validation.
 * The three configuration-server values are read-only and keep their defaults (false, null, 0)
 * until GetConnection fills them from AppSettings. The server addresses and ports and the current
 * user's fields are plain settable properties that other code assigns. UserPath combines
 * FilePlus.ApplicationPath with UserPid, so it changes as soon as UserPid is set or cleared.
 */
using System.IO;
using Soldetia.Common;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 登录信息:配置服务器连接、各服务器地址端口和当前登录用户
    /// </summary>
    public static class LoginHelper
    {
        #region 配置服务器

        /// <summary>
        /// Only GetConnection writes these three fields; the properties below expose them
        /// read-only.
        /// </summary>
        private static bool _connectiontype;
        private static string _connectionaddress;
        private static int _connectionport;

        /// <summary>
        /// 连接类型(配置文件ConnectionType)
        /// </summary>
        public static bool ConnectionType
        {
            get { return _connectiontype; }
        }

        /// <summary>
        /// 配置服务器地址
        /// </summary>
        public static string ConnectionAddress
        {
            get { return _connectionaddress; }
        }

        /// <summary>
        /// 配置服务器端口
        /// </summary>
        public static int ConnectionPort
        {
            get { return _connectionport; }
        }

        /// <summary>
        /// 从配置文件读取配置服务器连接设置
        /// </summary>
        public static void GetConnection()
        {
            // bool.Parse accepts only "True" or "False" in any letter case, with surrounding
            // whitespace allowed. Any other text throws FormatException and a null value throws
            // ArgumentNullException. If this line throws, none of the three fields change.
            _connectiontype = bool.Parse(AppSettings.GetValue("ConnectionType"));
            _connectionaddress = AppSettings.GetValue("ConnectionAddress");
            // int.Parse throws on non-numeric text or on values outside the Int32 range. Because
            // this runs last, such a failure leaves ConnectionType and ConnectionAddress already
            // updated.
            _connectionport = int.Parse(AppSettings.GetValue("ConnectionPort"));
        }

        #endregion

        #region 服务器地址

        /// <summary>
        /// 在线服务器地址
        /// </summary>
        public static string OnlineServer { get; set; }

        /// <summary>
        /// 在线服务器端口
        /// </summary>
        public static int OnlinePort { get; set; }

        /// <summary>
        /// 消息服务器地址
        /// </summary>
        public static string MessageServer { get; set; }

        /// <summary>
        /// 消息服务器端口
        /// </summary>
        public static int MessagePort { get; set; }

        /// <summary>
        /// 文件服务器地址
        /// </summary>
        public static string FileServer { get; set; }

        /// <summary>
        /// 文件上传端口
        /// </summary>
        public static int FileUploadPort { get; set; }

        /// <summary>
        /// 文件下载端口
        /// </summary>
        public static int FileDownloadPort { get; set; }

        /// <summary>
        /// 短信服务器地址
        /// </summary>
        public static string SmsServerIP { get; set; }

        /// <summary>
        /// 短信服务器端口
        /// </summary>
        public static int SmsServerPort { get; set; }

        #endregion

        #region 当前用户

        /// <summary>
        /// 用户帐号
        /// </summary>
        public static string UserPid { get; set; }

        /// <summary>
        /// 用户所属公司
        /// </summary>
        public static string UserCid { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public static string UserName { get; set; }

        /// <summary>
        /// 用户所属部门
        /// </summary>
        public static string UserGroupCode { get; set; }

        /// <summary>
        /// 用户性别(0女 1男)
        /// </summary>
        public static string UserSex { get; set; }

        /// <summary>
        /// 用户文件夹:程序目录下以帐号命名,以分隔符结尾;未登录时为空
        /// </summary>
        public static string UserPath
        {
            get
            {
                // A null or empty UserPid gives an empty string rather than a path to the program
                // folder itself.
                if (string.IsNullOrEmpty(UserPid)) return string.Empty;
                return FilePlus.ApplicationPath() + UserPid + Path.DirectorySeparatorChar;
            }
        }

        #endregion
    }
}
