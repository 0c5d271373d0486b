/*
 * Opens a blocking IPv4 TCP connection to Host and Port, gives callers the connected socket to
 * send or receive on, and closes it on request. ClientSocket stays null until Connect has run.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.InteropServices;

namespace Soldetia.Network
{
    [Guid("1aec00ee-b514-41f1-b92a-3a6acb80bba3"),
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces(typeof(IFileClient))
    ]

    /// <summary>
    /// 同期クライアント
    /// 参考：http://www.atmarkit.co.jp/fdotnet/dotnettips/927senddata/senddata.html
    /// </summary>
    public class FileClient : SynchronousSocket, IFileClient
    {
        private Socket _socket = null;

        public void Connect()
        {
            try
            {
                // ソケットを作成して接続
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                IPAddress ipadr;
                // A literal IP address is connected to directly. Any other text, such as a host
                // name, goes through the Connect(string, int) overload, which resolves the name
                // first.
                if (IPAddress.TryParse(Host, out ipadr))
                {
                    _socket.Connect(new IPEndPoint(ipadr, Port));
                }
                else
                {
                    // 名前解決
                    _socket.Connect(Host, Port);
                }
            }
            catch (SocketException e)
            {
                throw e;
            }
        }


        public Socket ClientSocket
        {
            get { return _socket; }
        }

        public void Close()
        {
            // The socket is null before Connect, so calling Close first does nothing. The field is
            // not cleared after closing.
            if (_socket != null)
            {
                _socket.Close();
            }
        }
    }



}
