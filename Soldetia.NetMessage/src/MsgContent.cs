/*
 * Holds the fields of one outgoing message and turns them into the CUTCHAR-separated string sent
 * to the message server. Callers set fields through mostly write-only properties, and
 * MessageContent reads them back in a fixed order. SendMessage opens a new MsgClient connection,
 * sends that string once and closes it. SendMission first writes its own CUTCHAR3-separated body
 * into the message field. Then, for each comma-separated receiver, it overwrites the receiver
 * field and sends over a separate connection. Both send paths read the same instance fields, so
 * values set before a call, or left behind by SendMission, go into every later send.
 */
using System;
using System.Text;

namespace Soldetia.NetMessage
{
    public class MsgContent : IMsgContent
    {
        private String _messagemark;
        /// <summary>
        /// 消息标识
        /// </summary>
        public String MessageMark 
        {
            set
            {
                _messagemark = value;
            }
        }
        private String _sender;
        /// <summary>
        /// 消息发送者
        /// </summary>
        public String Sender 
        {
            set
            {
                _sender = value;
            }
        }
        private String _receiver;
        /// <summary>
        /// 接受者
        /// </summary>
        public String Receiver 
        {
            set
            {
                _receiver = value;
            }
        }

        private DateTime _sendtime;
        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime 
        {
            set
            {
                _sendtime = value;
            }
        }

        private String _msg;
        /// <summary>
        /// 消息内容
        /// </summary>
        public String Msg 
        {
            set 
            {
                _msg = value;
            }
        }

        /// <summary>
        /// Default font name; the Font setter restores it on null or empty input, so the font field
        /// of MessageContent is never empty.
        /// </summary>
        private String _font = "宋体";
        /// <summary>
        /// 字体设置
        /// </summary>
        public String Font 
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                    _font = "宋体";
                else _font = value;
            }
        }
        
        private Boolean _font_italic = false;
        /// <summary>
        /// 字体设置
        /// </summary>
        public bool Font_Italic
        {
            set
            {
                _font_italic = value;
            }
        }

        private Boolean _font_bold = false;
        public bool Font_Bold
        {
            set
            {
                _font_bold = value;
            }
        }

        private Boolean _font_underline = false;
        public bool Font_Underline
        {
            set
            {
                _font_underline = value;
            }
        }

        private Boolean _font_strikeout = false;
        public bool Font_Strikeout
        {
            set
            {
                _font_strikeout = value;
            }
        }

        /// <summary>
        /// Serialized with float.ToString, which follows the current culture, so 10.5 can be
        /// written as 10,5 under a culture that uses a decimal comma.
        /// </summary>
        private float _font_size = 10;
        public float Font_Size
        {
            set
            {
                _font_size = value;
            }
        }

        int _font_color;
        public int Font_Color
        {
            set
            {
                _font_color = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null; MessageContent writes an empty field until a
        /// value is set.
        /// </summary>
        private String _memberidcollection="";
        public string MemberIdCollection
        {
            set
            {
                _memberidcollection = value;
            }
        }

        private String _membernamecollection="";
        public string MemberNameCollection
        {
            set
            {
                _membernamecollection = value;
            }
        }

        private string _sendername;
        public string SenderName 
        {
            set
            {
                _sendername = value;
            }
        }

        private int _level;
        public int Level 
        {
            set
            {
                _level = value;
            }
        }
        private int _hasattach;
        public int HasAttach 
        {
            set
            {
                _hasattach = value;
            }
        }
        private String _chatform;
        public string ChatForm 
        {
            set
            {
                _chatform = value;
            }
        }
        private string _attachfile;
        /// <summary>
        /// 外链附件文件名称
        /// </summary>
        public String AttachFile 
        {
            get
            {
                return _attachfile;
            }
            set
            {
                _attachfile = value;
            }
        }
        private string _filenameonly;
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileNameOnly
        {
            get
            {
                return _filenameonly;
            }
            set
            {
                _filenameonly = value;
            }
        } 
        private string _attachsize;
        /// <summary>
        /// 文件大小
        /// </summary>
        public string AttachSize
        {
            get
            {
                return _attachsize;
            }
            set
            {
                _attachsize = value;
            }
        }

        private DateTime _attachcrtime;
        public DateTime AttachCrTime
        {
            get
            {
                return _attachcrtime;
            }
            set
            {
                _attachcrtime = value;
            }
        }

        private string _attachTextIndex;
        /// <summary>
        /// 暂时无用
        /// </summary>
        public string AttachTextIndex
        {
            get
            {
                return _attachTextIndex;
            }
            set
            {
                _attachTextIndex = value;
            }
        }


        /// <summary>
        /// 得到网络传输的字符串信息
        /// </summary>
        public String MessageContent
        {
            get
            {
                // Each read rebuilds the whole string. As a side effect it replaces null text
                // fields with empty strings, so reading the property changes the instance.
                System.Text.StringBuilder sendString = new System.Text.StringBuilder();

                // Every field, including the last, ends in CUTCHAR. Splitting the result therefore
                // gives 23 pieces, with the last one empty. A null mark adds nothing before its
                // separator.
                sendString.Append(_messagemark + MsgMarkDefine.CUTCHAR);

                if (_sender == null || _sender == "")
                    _sender = "";
                sendString.Append(_sender + MsgMarkDefine.CUTCHAR);
                if (_sendername == null || _sendername == "")
                    _sendername = "";
                sendString.Append(_sendername + MsgMarkDefine.CUTCHAR);
                // The fourth field is always empty here. It keeps the later fields at the same
                // positions as in the 13-argument GetSendString of MsgMarkDefine.
                sendString.Append("" + MsgMarkDefine.CUTCHAR);
                if (_receiver == null || _receiver == "")
                    _receiver = "";
                sendString.Append(_receiver + MsgMarkDefine.CUTCHAR);
                if (_msg == null || _msg == "")
                    _msg = "";
                sendString.Append(_msg + MsgMarkDefine.CUTCHAR);
                // Level and HasAttach are written as decimal integers and are 0 when never set.
                sendString.Append(_level + "" + MsgMarkDefine.CUTCHAR);
                sendString.Append(_hasattach + "" + MsgMarkDefine.CUTCHAR);
                if (_memberidcollection == null || _memberidcollection == "")
                    _memberidcollection = "";
                sendString.Append(_memberidcollection + MsgMarkDefine.CUTCHAR);
                if (_membernamecollection == null || _membernamecollection == "")
                    _membernamecollection = "";
                sendString.Append(_membernamecollection.ToString() + MsgMarkDefine.CUTCHAR);
                if (_chatform == null || _chatform == "")
                    _chatform = "";
                sendString.Append(_chatform + MsgMarkDefine.CUTCHAR);
                if (_attachfile == null || _attachfile == "")
                    _attachfile = "";
                sendString.Append(_attachfile + MsgMarkDefine.CUTCHAR);
                if (_filenameonly == null || _filenameonly == "")
                    _filenameonly = "";
                sendString.Append(_filenameonly + MsgMarkDefine.CUTCHAR);
                if (_attachsize == null || _attachsize == "")
                    _attachsize = "";
                sendString.Append(_attachsize + MsgMarkDefine.CUTCHAR);
                sendString.Append(_font + MsgMarkDefine.CUTCHAR);
                // Booleans are written as True or False.
                sendString.Append(_font_italic.ToString() + MsgMarkDefine.CUTCHAR);
                sendString.Append(_font_bold.ToString() + MsgMarkDefine.CUTCHAR);
                sendString.Append(_font_underline.ToString() + MsgMarkDefine.CUTCHAR);
                sendString.Append(_font_strikeout.ToString() + MsgMarkDefine.CUTCHAR);
                sendString.Append(_font_size.ToString() + MsgMarkDefine.CUTCHAR);
                sendString.Append(_font_color.ToString() + MsgMarkDefine.CUTCHAR);
                // A null index still produces an empty field, because concatenating null with a
                // char yields just the char.
                sendString.Append(_attachTextIndex+MsgMarkDefine.CUTCHAR);

                sendString.Append("");

                return sendString.ToString();
            }
        }

        private int _paramlenth;
        public int ParamLenth
        {
            get
            {
                return _paramlenth;
            }
            set
            {
                 _paramlenth=value;
            }
        }
        /// <summary>
        /// 消息发送(单收件人信息)
        /// </summary>
        /// <param name="MessageServer">消息服务器地址</param>
        /// <param name="MessagePort">消息服务器端口</param>
        public void SendMessage(String MessageServer, int MessagePort)
        {

            // Each call opens a new connection. Connect throws before the try, and a connect
            // failure closes its socket there.
            IMsgClient client = new MsgClient();

            client.Host = MessageServer;
            client.Port = MessagePort;

            //连接服务器
            client.Connect();
            try
            {
                //发送指令字符串到服务器端
                client.SendString(client.SendSocket, this.MessageContent);
            }
            catch (System.Net.Sockets.SocketException exp)
            {
                // Only SocketException is rewrapped, with its message appended to the text; any
                // other exception passes through unchanged. The finally block closes the client in
                // either case.
                throw new Exception("消息服务 数据 发送失败"+exp.Message);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>
        /// 单发
        /// </summary>
        /// <param name="ReceiveCode">接收者</param>
        /// <param name="ReceiveName">接收者名字，以逗号分割</param>
        /// <param name="MsgContent">消息内容</param>
        /// <param name="Params">消息参数</param>
        /// <param name="BussinessCode">消息号</param>
        /// <param name="MsgConfigId">消息配置ID</param>
        /// <param name="LinkType">超链标识 <1*表示需要连接，|0表示不需要连接></param>
        /// <param name="SendTime">消息发送时间</param>
        /// <param name="MessageServer">消息服务器</param>
        /// <param name="MessagePort">消息服务器端口</param>
        public void SendMission(string ReceiveCode, string ReceiveName, string MsgContent, string Params,
            string BussinessCode, string MsgConfigId, string LinkType, string SendTime, string MessageServer, int MessagePort)
        {
            // Names are matched to codes by index, so ReceiveName must list at least as many names
            // as ReceiveCode lists codes.
            string[] ReceiverCodes = ReceiveCode.Split(',');
            // Names are comma-separated in the same order as the codes.
            string[] ReceiverNames = ReceiveName.Split(',');

            String Fmessage = "";
            // The body is a CUTCHAR3-separated list of eight terminated fields: the send time text
            // as given, that time plus one day, the formatted content, priority 2, link type,
            // business code, config ID and a constant 1. The whole body becomes the message field
            // of MessageContent.
            Fmessage += SendTime + MsgMarkDefine.CUTCHAR3;
            // DateTime.Parse follows the current culture and throws FormatException on unreadable
            // text before any connection is made.
            DateTime FSendTime = System.DateTime.Parse(SendTime);
            FSendTime = FSendTime.AddDays(1);
            // The next-day time is written in a fixed 24-hour pattern, so its form can differ from
            // the caller's SendTime text in the first field.
            Fmessage += FSendTime.ToString("yyyy-MM-dd HH:mm:ss") + MsgMarkDefine.CUTCHAR3;
            // The comma-split Params fill the numbered placeholders. For example, MsgContent "{0}
            // approved {1}" with Params "x,y" gives "x approved y". A placeholder index past the
            // number of parameters throws FormatException.
            Fmessage += string.Format(MsgContent, Params.Split(',')) + MsgMarkDefine.CUTCHAR3;
            Fmessage += "2" + MsgMarkDefine.CUTCHAR3;//优先级
            // A null LinkType or BussinessCode becomes an empty field; a null MsgConfigId also
            // yields an empty field through concatenation.
            Fmessage += (LinkType == null ? "" : LinkType) + MsgMarkDefine.CUTCHAR3;
            Fmessage += (BussinessCode == null ? "" : BussinessCode) + MsgMarkDefine.CUTCHAR3;
            Fmessage += MsgConfigId + MsgMarkDefine.CUTCHAR3;
            Fmessage += "1" + MsgMarkDefine.CUTCHAR3;
            // These fields are written on the instance itself, so after the call it still holds
            // this body and the last receiver.
            this._msg = Fmessage;
            this._sendtime = System.DateTime.Parse(SendTime);
            for (int i = 0; i < ReceiverCodes.Length; i++)
            {
                // Example: codes "u1,u2" with names "n1,n2" give two sends, with receiver fields
                // "u1,n1" and then "u2,n2". An exception stops the loop, and receivers already
                // reached stay sent.
                this._receiver = ReceiverCodes[i] + "," + ReceiverNames[i];
                IMsgClient client = new MsgClient();

                client.Host = MessageServer;
                client.Port = MessagePort;

                client.Connect();
                try
                {
                    client.SendString(client.SendSocket, this.MessageContent);
                }
                catch (System.Net.Sockets.SocketException exp)
                {
                    throw new Exception("消息服务 数据 发送失败"+exp.Message);
                }
                finally
                {
                    client.Close();
                }
            }
        }
    }
}
