using System;
using System.Net;
using System.Net.Sockets;
namespace Soldetia.SMSInterface
{
	public interface ISMSContent
	{
		string SMSReceived
		{
			get;
			set;
		}
		string SMSContents
		{
			get;
			set;
		}
		string OrderCode
		{
			get;
			set;
		}
		string Sender
		{
			get;
			set;
		}
		string OrderType
		{
			get;
			set;
		}
		string MemberCode
		{
			get;
			set;
		}
		string MemberName
		{
			get;
			set;
		}
		string Receiver
		{
			get;
			set;
		}
		
		/// <summary>
		/// Write-only; the value is read only inside GetSendString.
		/// </summary>
		SendTime SmsSendTime
		{
			set;
		}
		void SendMessage(string MessageServer,int MessagePort);
	}

	/// <summary>
	/// 消息定义类
	/// 消息分割符号为ASCII码的'\u0001'
	/// </summary>
	public class SMSContent:ISMSContent
	{
		/// <summary>
		/// 字段分隔的字符
		/// </summary>
		public const char CUTCHAR='\u0001';
		private string _SMSreceived;
		private string _SMScontents;
		private string _ordercode;
		private string _sender;
		private string _ordertype;
		private string _membercode;
		private string _membername;
		private string _receiver;
		/// <summary>
		/// Null until set; GetSendString stores an Immediate default here if nothing was assigned.
		/// </summary>
		private SendTime _sendtime;
		public string SMSReceived
		{
			get
			{
				return _SMSreceived;
			}
			set
			{
				_SMSreceived = value;
			}
		}
		public string SMSContents
		{
			get
			{
				return _SMScontents;
			}
			set
			{
				_SMScontents = value;
			}
		}
		public string OrderCode
		{
			get
			{
				return _ordercode;
			}
			set
			{
				_ordercode = value;
			}
		}
		public string Sender
		{
			get
			{
				return _sender;
			}
			set
			{
				_sender = value;
			}
		}
		public string OrderType
		{
			get
			{
				return _ordertype;
			}
			set
			{
				_ordertype = value;
			}
		}
		public string MemberCode
		{
			get
			{
				return _membercode;
			}
			set
			{
				_membercode = value;
			}
		}
		public string MemberName
		{
			get
			{
				return _membername;
			}
			set
			{
				_membername = value;
			}
		}
		public string Receiver
		{
			get
			{
				return _receiver;
			}
			set
			{
				_receiver = value;
			}
		}
		public SendTime SmsSendTime
		{
			set
			{
				_sendtime = value;
			}
		}

		public void SendMessage(string MessageServer,int MessagePort)
		{
            ISMSClient SmsClient = new SMSClient();
			SmsClient.Host = MessageServer;
			SmsClient.Port = MessagePort;
			// Connect sits outside the try, so a failed connection throws before any send and
			// skips the finally; Connect already closes its own socket on failure.
			SmsClient.Connect();

			try
			{
				SmsClient.SendString(SmsClient.SendSocket, GetmessageContent);
			}
			catch(SocketException err)
			{
				throw err;
			}
			finally
			{
				// Runs after a successful connect whether or not the send throws.
				SmsClient.Close();
			}
		}

        /// <summary>
        /// 获取编码后的发送内容
        /// </summary>
        public string GetmessageContent
        {
            get
            {
                return this.GetSendString();
            }
        }
		/// <summary>
		/// 将各字段拼接为发送字符串
		/// </summary>
		private string GetSendString()
		{
			// The output is the eight text fields in a fixed order, then the send-time type as an
			// integer, its span and its time. Every part, the last included, ends with CUTCHAR, so
			// a receiver must read the parts in the same order.
			string msgContent="";
			
			bool hasValue=!String.IsNullOrEmpty(_SMSreceived);
			// Null is replaced with an empty string and written back to the field, so building the
			// string changes the object.
			if(!hasValue)
			{
				_SMSreceived="";
			}
			msgContent+=_SMSreceived+CUTCHAR;

			hasValue=!String.IsNullOrEmpty(_SMScontents);
			if(!hasValue)
			{
				_SMScontents="";
			}
			msgContent+=_SMScontents+CUTCHAR;

			hasValue=!String.IsNullOrEmpty(_ordercode);
			if(!hasValue)
			{
				_ordercode="";
			}
			msgContent+=_ordercode+CUTCHAR;

			hasValue=!String.IsNullOrEmpty(_sender);
			if(!hasValue)
			{
				_sender="";
			}
			msgContent+=_sender+CUTCHAR;

			hasValue=!String.IsNullOrEmpty(_ordertype);
			if(!hasValue)
			{
				_ordertype="";
			}
			msgContent+=_ordertype+CUTCHAR;

			hasValue=!String.IsNullOrEmpty(_membercode);
			if(!hasValue)
			{
				_membercode="";
			}
			msgContent+=_membercode+CUTCHAR;

			hasValue=!String.IsNullOrEmpty(_membername);
			if(!hasValue)
			{
				_membername="";
			}
			msgContent+=_membername+CUTCHAR;

			hasValue=!String.IsNullOrEmpty(_receiver);
			if(!hasValue)
			{
				_receiver="";
			}
			msgContent+=_receiver+CUTCHAR;
			hasValue=!(_sendtime==null);
			// The three lines below run either way. Example: with only SMSContents = "hi" set, the
			// output is an empty field, "hi", six empty fields, "0", the span value and
			// "0001-01-01 00:00:00", each followed by CUTCHAR.
			if(!hasValue)
				_sendtime=new SendTime(SendTimeType.Immediate,0,DateTime.MinValue);
				msgContent+=((int)_sendtime.Type).ToString()+CUTCHAR;
				msgContent+=_sendtime.TimeSpan.ToString()+CUTCHAR;
				msgContent+=_sendtime.Time.ToString("yyyy-MM-dd HH:mm:ss")+CUTCHAR;

			return msgContent;
		}
		/// <summary>
		/// 从传递过来的受到的字符串中反解析出相应的数据
		/// </summary>
		/// <param name="receiveString"></param>
		/// <returns></returns>
		public static string[] GetReceiveString(string receiveString)
		{
			// The sent string ends with CUTCHAR, so splitting one built by GetSendString gives 12
			// elements, the last one empty.
			return receiveString.Split(CUTCHAR);
		}

		public static string MsgHtml(string sender,DateTime sendtime,string content)
		{
			string msgContent="";
			// Sender and content are HTML-encoded; the timestamp comes from a fixed format and is
			// inserted as is.
			msgContent="<Font Color='#ed45ac'>"+WebUtility.HtmlEncode(sender)+"\t"+sendtime.ToString("yyyy-MM-dd HH:mm:ss")+"</Font><br>";
			msgContent+="<Font Color='#000000'>"+WebUtility.HtmlEncode(content)+"</Font><br>";
			return msgContent;
		}
	}
}
