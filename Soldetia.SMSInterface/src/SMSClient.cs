/*
 * Opens a TCP connection to the configured host and port and exposes it for the base
 * SynchronousSocket send and receive helpers. A caller sets Host and Port, calls Connect, passes
 * SendSocket to SendString or CommonReceiveString, then calls Close. The socket field is the state
 * shared between these steps.
 */
using System;
using System.Net;
using System.Net.Sockets;
namespace Soldetia.SMSInterface
{
	public interface ISMSClient
	{
		int Port
		{
			get;
			set;
		}
        string Host
		{
			get;
			set;
		}
		Socket SendSocket
		{
			get;
		}
		int SendString(Socket socket, string SendData);
		string CommonReceiveString(Socket socket);

		bool Connect();
		void Close();
	}

	public class SMSClient:Soldetia.Network.SynchronousSocket,ISMSClient
	{
		private Socket _socket;

		public Socket SendSocket
		{
			get
			{
				return _socket;
			}
		}
		public bool Connect()
		{
			bool result = false;
			try
			{
				// Each call creates a new socket; any earlier one is closed first.
				Close();
				_socket=new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // An IP literal is connected directly; anything else goes to Socket.Connect as a
                // host name, which resolves it by DNS.
                if(IPAddress.TryParse(this.Host,out IPAddress ipaddress))
				{						
					_socket.Connect(new IPEndPoint(ipaddress, Port));
				}
				else
				{
					_socket.Connect(Host, Port);
				}
				result = true; 
			}
			catch
			{
				// Any failure closes the socket and surfaces as a plain Exception naming the host,
				// so Connect returns true or throws, never false.
				Close();
				throw new Exception(string.Format("连接服务器：{0}失败", Host));
			}
			return result;
		}

		/// <summary>
		/// These are explicit interface members, so callers reach them only through an ISMSClient
		/// reference; both forward to the base class.
		/// </summary>
		int ISMSClient.SendString(Socket socket,string sendData)
		{
			return base.SendString(socket, sendData);
		}

		string ISMSClient.CommonReceiveString(Socket socket)
		{
			return base.CommonReceiveString(socket);
		}

		public void Close()
		{
			if(_socket!=null)
			{
				_socket.Close();
			}
		}
	}
}
