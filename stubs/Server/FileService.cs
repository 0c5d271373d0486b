// 替身服务器(stand-in)：代替客户端所连接的服务器，只在本机运行。
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Soldetia.Network;

namespace Soldetia.Server
{
    /// <summary>
    /// 文件服务(SynchronousSocket的格式)：上传端口保存文件到文件目录并答复"代码|路径"，下载端口按ReceiveData的请求送回文件
    /// </summary>
    public class FileService
    {
        /// <summary>
        /// 一次接收或发送的大小
        /// </summary>
        private const int BLOCKSIZE = 65536;

        private ServerSettings _settings;
        private SynchronousSocket _io = new SynchronousSocket();

        public FileService(ServerSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// 开始监听上传和下载端口
        /// </summary>
        public void Start()
        {
            Socket upload = Listen(_settings.FileUpLoadPort);
            _settings.FileUpLoadPort = StandInServer.LocalPort(upload);
            StandInServer.Accepting(upload, Upload);
            Socket download = Listen(_settings.FileDownLoadPort);
            _settings.FileDownLoadPort = StandInServer.LocalPort(download);
            StandInServer.Accepting(download, Download);
        }

        private Socket Listen(int port)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(_settings.Host), port));
            socket.Listen(10);
            return socket;
        }

        #region 上传下载
        /// <summary>
        /// 接收[名称长度int][名称][文件长度long][字节]，保存后答复"0|路径"，失败时答复"7|错误信息"
        /// </summary>
        private void Upload(Socket socket)
        {
            int nameLength = BitConverter.ToInt32(_io.ReceiveBytes(socket, 4), 0);
            string name = Encoding.UTF8.GetString(_io.ReceiveBytes(socket, nameLength));
            long length = BitConverter.ToInt64(_io.ReceiveBytes(socket, 8), 0);
            string error = null;
            FileStream file = null;
            try
            {
                string path = LocalPath(name);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                file = File.Create(path);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            using (file)
            {
                for (long done = 0; done < length; )
                {
                    int count = (int)Math.Min(BLOCKSIZE, length - done);
                    byte[] data = _io.ReceiveBytes(socket, count);
                    if (file != null)
                        file.Write(data, 0, count);
                    done += count;
                }
            }
            if (error == null)
                _io.SendString(socket, "0|" + ServerPath(name));
            else
                _io.SendString(socket, SynchronousSocket.ERRORCODE + "|" + error);
        }

        /// <summary>
        /// 接收ReceiveData格式的请求，答复[文件长度long][字节]，文件不存在时长度为-1
        /// </summary>
        private void Download(Socket socket)
        {
            byte[] head = _io.ReceiveBytes(socket, 8);
            byte[] paths = _io.ReceiveBytes(socket, BitConverter.ToInt32(head, 0) + BitConverter.ToInt32(head, 4));
            byte[] buffer = new byte[head.Length + paths.Length];
            head.CopyTo(buffer, 0);
            paths.CopyTo(buffer, head.Length);
            ReceiveData request = new ReceiveData(buffer);

            string path = null;
            try
            {
                path = LocalPath(request.DownPath);
            }
            catch (IOException)
            {
            }
            if (path == null || !File.Exists(path))
            {
                socket.Send(BitConverter.GetBytes(-1L));
                return;
            }
            using (FileStream file = File.OpenRead(path))
            {
                socket.Send(BitConverter.GetBytes(file.Length));
                byte[] block = new byte[BLOCKSIZE];
                int count;
                while ((count = file.Read(block, 0, block.Length)) > 0)
                    socket.Send(block, count, SocketFlags.None);
            }
        }
        #endregion

        #region 路径
        /// <summary>
        /// 客户端所给的名称(以\或/分隔)统一为/分隔的服务端路径
        /// </summary>
        private static string ServerPath(string name)
        {
            return name.Replace('\\', '/').Trim('/');
        }

        /// <summary>
        /// 服务端路径在文件目录中的位置，不在文件目录内时抛出IOException
        /// </summary>
        private string LocalPath(string name)
        {
            string folder = Path.GetFullPath(_settings.FileFolder);
            string path = Path.GetFullPath(Path.Combine(folder, ServerPath(name).Replace('/', Path.DirectorySeparatorChar)));
            if (!path.StartsWith(folder + Path.DirectorySeparatorChar))
                throw new IOException("不在文件目录内：" + name);
            return path;
        }
        #endregion
    }
}
