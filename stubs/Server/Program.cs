// 替身服务器(stand-in)：代替客户端所连接的服务器，只在本机运行。
using System;
using System.Threading;

namespace Soldetia.Server
{
    /// <summary>
    /// 启动替身服务器并打印各服务的端口
    /// </summary>
    class Program
    {
        public static void Main(string[] args)
        {
            ServerSettings settings = ServerSettings.Load();
            new StandInServer(settings).Start();
            Console.WriteLine("Soldetia 替身服务器 {0}", settings.Host);
            Console.WriteLine("  配置 ConfigPort       {0}", settings.ConfigPort);
            Console.WriteLine("  在线 OnLinePort       {0}", settings.OnLinePort);
            Console.WriteLine("  消息 MessagePort      {0}", settings.MessagePort);
            Console.WriteLine("  上传 FileUpLoadPort   {0}", settings.FileUpLoadPort);
            Console.WriteLine("  下载 FileDownLoadPort {0}", settings.FileDownLoadPort);
            Console.WriteLine("  短信 SMSPort          {0}", settings.SMSPort);
            Console.WriteLine("  数据 {0}", settings.DataFile);
            Console.WriteLine("  文件 {0}", settings.FileFolder);
            Console.WriteLine("  短信记录 {0}", settings.SMSLog);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
