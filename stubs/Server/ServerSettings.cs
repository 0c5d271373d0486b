// 替身服务器(stand-in)：代替客户端所连接的服务器，只在本机运行。
using System;
using System.IO;
using Soldetia.Common;

namespace Soldetia.Server
{
    /// <summary>
    /// 替身服务器的设置：地址、各服务端口(0为任意空闲端口，启动后为实际端口)、数据文件、上传目录和短信日志
    /// </summary>
    public class ServerSettings
    {
        #region 设置
        /// <summary>
        /// 绑定的地址
        /// </summary>
        public string Host = "127.0.0.1";
        /// <summary>
        /// 配置服务端口
        /// </summary>
        public int ConfigPort;
        /// <summary>
        /// 在线服务端口
        /// </summary>
        public int OnLinePort;
        /// <summary>
        /// 消息服务端口
        /// </summary>
        public int MessagePort;
        /// <summary>
        /// 文件上传端口
        /// </summary>
        public int FileUpLoadPort;
        /// <summary>
        /// 文件下载端口
        /// </summary>
        public int FileDownLoadPort;
        /// <summary>
        /// 短信服务端口
        /// </summary>
        public int SMSPort;
        /// <summary>
        /// 公司、部门和用户的数据文件
        /// </summary>
        public string DataFile;
        /// <summary>
        /// 上传文件的保存目录
        /// </summary>
        public string FileFolder;
        /// <summary>
        /// 短信记录文件
        /// </summary>
        public string SMSLog;
        #endregion

        /// <summary>
        /// 从程序的配置文件读取设置，文件路径相对于程序目录
        /// </summary>
        public static ServerSettings Load()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            ServerSettings settings = new ServerSettings();
            settings.Host = AppSettings.GetValue("Host");
            settings.ConfigPort = int.Parse(AppSettings.GetValue("ConfigPort"));
            settings.OnLinePort = int.Parse(AppSettings.GetValue("OnLinePort"));
            settings.MessagePort = int.Parse(AppSettings.GetValue("MessagePort"));
            settings.FileUpLoadPort = int.Parse(AppSettings.GetValue("FileUpLoadPort"));
            settings.FileDownLoadPort = int.Parse(AppSettings.GetValue("FileDownLoadPort"));
            settings.SMSPort = int.Parse(AppSettings.GetValue("SMSPort"));
            settings.DataFile = Path.Combine(dir, AppSettings.GetValue("DataFile"));
            settings.FileFolder = Path.Combine(dir, AppSettings.GetValue("FileFolder"));
            settings.SMSLog = Path.Combine(dir, AppSettings.GetValue("SMSLog"));
            return settings;
        }
    }
}
