/*
 * Synchronous socket helper that holds connection settings and the results of the last transfer.
 * SendFileBytes and DownFile write the length-prefixed frames described above. Both report their
 * outcome through DataCode, ErrorMessage and DataPath rather than by throwing. Both stream the
 * file through CopyWithProgress, which moves data in chunks of up to 64 KB while a DataProgress
 * window shows the percentage. Integers are written with BitConverter, so they use the machine's
 * byte order.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace Soldetia.Network
{
    /// <summary>
    /// 同步Socket基类：主机、端口、字符串收发与文件上传下载
    /// 上传：[名称长度int][名称UTF8][文件长度long][文件字节]，服务端答复 "代码|服务端路径"
    /// 下载：按ReceiveData的格式发送请求，服务端答复 [文件长度long][文件字节]，长度为-1表示失败
    /// </summary>
    public class SynchronousSocket
    {
        /// <summary>
        /// 一次接收的缓冲大小
        /// </summary>
        private const int BUFFERSIZE = 65536;
        /// <summary>
        /// 传输失败的数据代码
        /// </summary>
        public const int ERRORCODE = 7;

        #region 属性
        private string _host;
        private int _port;
        private int _backlog = 10;
        private string _sendfilename;
        private string _savefilename;
        private string _errormessage;
        private int _datacode;
        private string _datapath;

        /// <summary>
        /// 主机地址
        /// </summary>
        public string Host
        {
            get { return _host; }
            set { _host = value; }
        }
        /// <summary>
        /// 端口号
        /// </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// 服务端可处理的最多接收连接数(默认10)
        /// </summary>
        public int Backlog
        {
            get { return _backlog; }
            set { _backlog = value; }
        }
        /// <summary>
        /// 上传的本地文件
        /// </summary>
        public string SendFileName
        {
            get { return _sendfilename; }
            set { _sendfilename = value; }
        }
        /// <summary>
        /// 服务端保存的文件名
        /// </summary>
        public string SaveFileName
        {
            get { return _savefilename; }
            set { _savefilename = value; }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage
        {
            get { return _errormessage; }
            set { _errormessage = value; }
        }
        /// <summary>
        /// 服务端返回的数据代码(7为失败)
        /// </summary>
        public int DataCode
        {
            get { return _datacode; }
            set { _datacode = value; }
        }
        /// <summary>
        /// 服务端保存的路径
        /// </summary>
        public string DataPath
        {
            get { return _datapath; }
            set { _datapath = value; }
        }
        #endregion

        #region 字符串收发
        /// <summary>
        /// 发送字符串
        /// </summary>
        /// <param name="socket">套接字</param>
        /// <param name="SendData">将要发送的字符串</param>
        /// <returns>发送的字节数</returns>
        public int SendString(Socket socket, string SendData)
        {
            // A null string is sent as zero bytes.
            byte[] data = Encoding.UTF8.GetBytes(SendData ?? "");
            return socket.Send(data);
        }

        /// <summary>
        /// 接收一次到达的字符串，连接关闭时抛出异常
        /// </summary>
        /// <param name="socket">套接字</param>
        /// <returns>收到的字符串</returns>
        public string CommonReceiveString(Socket socket)
        {
            byte[] buffer = new byte[BUFFERSIZE];
            MemoryStream stream = new MemoryStream();
            // Blocks until some data arrives. The loop below then drains only what is already
            // buffered, so the result is whatever has arrived so far, not a framed message.
            int count = socket.Receive(buffer);
            if (count == 0)
            {
                throw new SocketException((int)SocketError.ConnectionReset);
            }
            stream.Write(buffer, 0, count);
            while (socket.Available > 0)
            {
                count = socket.Receive(buffer);
                stream.Write(buffer, 0, count);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// 接收指定长度的字节，连接提前关闭时抛出异常
        /// </summary>
        public byte[] ReceiveBytes(Socket socket, int size)
        {
            byte[] data = new byte[size];
            int offset = 0;
            // Loops because a single Receive can return fewer bytes than asked for. For example,
            // size 8 arriving as 5 and then 3 bytes fills offsets 0-4 and then 5-7. A size of 0
            // returns an empty array.
            while (offset < size)
            {
                int count = socket.Receive(data, offset, size - offset, SocketFlags.None);
                if (count == 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                offset += count;
            }
            return data;
        }
        #endregion

        #region 文件传输
        /// <summary>
        /// 上传SendFileName，服务端以SaveFileName保存，返回DataCode和DataPath
        /// </summary>
        /// <param name="socket">已连接的套接字</param>
        public void SendFileBytes(Socket socket)
        {
            try
            {
                // The length prefix counts UTF-8 bytes, not characters.
                byte[] name = Encoding.UTF8.GetBytes(_savefilename);
                using (FileStream file = File.OpenRead(_sendfilename))
                {
                    socket.Send(BitConverter.GetBytes(name.Length));
                    socket.Send(name);
                    // The file length is sent as an 8-byte long, ahead of the raw file bytes.
                    socket.Send(BitConverter.GetBytes(file.Length));
                    CopyWithProgress(file, file.Length, delegate (byte[] buffer, int count) { socket.Send(buffer, count, SocketFlags.None); });
                }
                // The reply is split at the first '|' only, so the returned path may itself
                // contain '|'. A reply with no '|' makes answer[1] throw, which the catch turns
                // into ERRORCODE.
                string[] answer = CommonReceiveString(socket).Split(new char[] { '|' }, 2);
                _datacode = int.Parse(answer[0]);
                if (_datacode == ERRORCODE)
                    _errormessage = answer[1];
                else
                    _datapath = answer[1];
            }
            catch (Exception ex)
            {
                // Any failure, whether in I/O, the socket or parsing, ends up as ERRORCODE with
                // the exception message.
                _datacode = ERRORCODE;
                _errormessage = ex.Message;
            }
        }

        /// <summary>
        /// 下载服务端文件到本地
        /// </summary>
        /// <param name="socket">已连接的套接字</param>
        /// <param name="serverPath">服务端路径</param>
        /// <param name="savePath">本地保存路径</param>
        public void DownFile(Socket socket, string serverPath, string savePath)
        {
            try
            {
                byte[] path = Encoding.UTF8.GetBytes(serverPath);
                byte[] save = Encoding.UTF8.GetBytes(savePath);
                MemoryStream request = new MemoryStream();
                // The request is sent as the path byte length (4 bytes), the save path byte length
                // (4 bytes), then both UTF-8 strings.
                request.Write(BitConverter.GetBytes(path.Length), 0, 4);
                request.Write(BitConverter.GetBytes(save.Length), 0, 4);
                request.Write(path, 0, path.Length);
                request.Write(save, 0, save.Length);
                socket.Send(request.ToArray());

                // The reply starts with an 8-byte length. Any negative value means the server
                // could not supply the file.
                long length = BitConverter.ToInt64(ReceiveBytes(socket, 8), 0);
                if (length < 0)
                {
                    _datacode = ERRORCODE;
                    _errormessage = "文件不存在：" + serverPath;
                    return;
                }
                // File.Create overwrites any existing file at savePath.
                using (FileStream file = File.Create(savePath))
                {
                    // With no source stream, each block receives exactly count bytes from the
                    // socket and appends them to the file.
                    CopyWithProgress(null, length, delegate (byte[] buffer, int count)
                    {
                        byte[] data = ReceiveBytes(socket, count);
                        file.Write(data, 0, count);
                    });
                }
                // 0 marks success here, and DataPath becomes the local copy's path.
                _datacode = 0;
                _datapath = savePath;
            }
            catch (Exception ex)
            {
                _datacode = ERRORCODE;
                _errormessage = ex.Message;
            }
        }

        private delegate void CopyBlock(byte[] buffer, int count);

        /// <summary>
        /// 分块传输并显示进度(source为空时由block自行读取)
        /// </summary>
        private void CopyWithProgress(Stream source, long length, CopyBlock block)
        {
            DataProgress progress = new DataProgress();
            progress.Maxnum = 100;
            progress.Show();
            try
            {
                byte[] buffer = new byte[BUFFERSIZE];
                long done = 0;
                while (done < length)
                {
                    // For example, a length of 150000 gives chunks of 65536, 65536 and 18928, with
                    // progress at 43, 87 and 100. A length of 0 skips the loop, so there is no
                    // division by zero.
                    int count = (int)Math.Min(buffer.Length, length - done);
                    if (source != null)
                        count = source.Read(buffer, 0, count);
                    block(buffer, count);
                    done += count;
                    progress.ProgressValue = (int)(done * 100 / length);
                    // Processes pending window messages so the progress window can repaint while
                    // this loop runs.
                    Application.DoEvents();
                }
            }
            finally
            {
                // The progress window is closed even when a block throws. The exception then
                // reaches the caller's catch.
                progress.Close();
            }
        }
        #endregion
    }
}
