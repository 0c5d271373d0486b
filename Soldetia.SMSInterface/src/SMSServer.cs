/*
 * Binds a TCP listening socket to the configured host and port. Host, Port and Backlog must be set
 * before Listen is called. Afterwards ServerSocket exposes the listening socket and
 * CommonReceiveString reads through the base helper. ClientCollection is a replaceable Hashtable
 * for callers to use.
 */
using System.Net;
using System.Net.Sockets;
using System.Collections;
namespace Soldetia.SMSInterface
{
	public interface ISMSServer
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
		int Backlog
		{
			get;
			set;
		}
		Hashtable ClientCollection
		{
			get;
			set;
		}


		Socket ServerSocket
		{
			get;
		}

		void Listen();
		string CommonReceiveString(Socket socket);
		void Close();
	}

	public class SMSServer:Soldetia.Network.SynchronousSocket,ISMSServer
	{
		private Hashtable _clientcollection = new Hashtable();
		private Socket _socket;


		public void Listen()
		{
			try
			{
				// Host must be an IP literal: IPAddress.Parse throws FormatException on a host
				// name, and the catch below handles only SocketException.
				IPEndPoint ipendpoint = new IPEndPoint(IPAddress.Parse(this.Host), this.Port);
				_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				_socket.Bind(ipendpoint);
				_socket.Listen(this.Backlog);
			}
			catch(SocketException err)
			{
				// Rethrows as a new SocketException that carries only the error code.
				throw new SocketException(err.ErrorCode);
			}
		}

		public Socket ServerSocket
		{
			get
			{
				return _socket;
			}
		}
		public Hashtable ClientCollection
		{
			get
			{
				return _clientcollection;
			}
			set
			{
				_clientcollection = value;
			}
		}

		string ISMSServer.CommonReceiveString(Socket socket)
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
