/*
 * Gathers the mark strings that open each message, the separator characters of the wire format,
 * and static helpers built on them. The GetSendString variants join their arguments into
 * CUTCHAR-separated text. Null or empty values become empty fields, so every field keeps its
 * position. GetReceiveString splits such text back apart. MsgSendHtml and MsgSendHtml1 build an
 * HTML header line from a sender, a name and a time. The values are const, so C# copies them into
 * referencing code at compile time; changing one requires rebuilding every caller.
 */
using System;
using System.Text;

namespace Soldetia.NetMessage
{
   /// <summary>
   /// 消息标识
   /// </summary>
   public class MsgMarkDefine
   {
       //系统登录
       public const String FORLOGIN = "e3c6f0fe-437b-3b84-a91c-ee330c48bd0f";
       //消息发送标识
       public const String SYSMESSAGE = "e3b6f0fe-437b-4b84-a91c-ee330d48bd0f";
       //邮件消息发送标识
       public const String MAILMESSAGE = "d835356c-7e9e-47df-a732-e6ba8dae56d6";
       //闹钟消息发送标识
       public const String ALARMMESSAGE = "bf9ad896-28d6-4486-9a83-8062926cd303";
       //系统聊天消息
       public const String CHATMESSAGE = "f833e17f-5d00-47aa-bcd7-b4e56be0ee1a";
       //下线消息
       public const String DOWNLINEMESSAGE = "a843e16f-5d00-47aa-bad7-b4e56be0be1a";
       //聊天传图片
       public const String SENDIMAGE = "2e28f843-56cd-59e6-84b1-f4732debdf1f";
       //聊天传脸谱
       public const String SENDFACE = "a8b6d976-de1e-493d-8b8a-7b2862ba8593";
       //发送者对话框添加消息
       public const String CONTENTADD = "644fa0f1-ed8c-49bc-8def-5bbadef048cc";
       //发送者对话框删除消息
       public const String CONTENTREMOVE = "09567d27-ad4f-4860-8867-595f47c8780e";
       //传输文件
       public const String SENDFILE = "2e18f833-56cd-49e6-84b1-f4732debdf1f";
       //接收文件
       public const String RECEIVEFILE = "862f2aa4-c944-4df1-9942-d2680943efe1";
       //请求组织Xml文件
       public const String FORGROUPXML = "1a24b2c5-ffb0-4f90-9cf7-9a2f74737362";
       //请求所有用户信息的Xml文件
       public const String FORUSERXML = "dc78bff6-c76a-4e3a-9de4-d125998a73b2";
       //请求类型
       public const String FORREQUEST = "001";
       //请求返回
       public const String FORREQUESTBACK = "002";
       //消息发送成功确认
       public const String SUCCESSMESSAGE = "57e17422-0c74-4c1a-bc0c-a3e7885f9863";
       //消息客户端下线
       public const String DOWNLINE = "004";
       //消息客户端上线
       public const String UPLINE = "f3c6b6fc-9291-4966-9336-751e85a2e0da";
       //消息客户端修改密码
       public const String UPDATEPWD = "e3c6b6fd-9291-4366-9336-751e85a2e0da";
       //消息客户端修改密码的反馈信息
       public const String UPDATEPWDBACK = "f3c6b6fa-9291-4936-9336-752e85a2e0da";
       //消息发送失败确认
       public const String FAILUREMESSAGE = "1ffb66bd-82a0-4608-bd65-bd7ea6061a06";
       //请求消息系统的配置信息
       public const String REQUESTFORCONFIG = "c2decc0396fce1984fcf87d21121eba3";
       //在外网中请求消息系统的配置信息
       public const String REQUESTFORCONFIGINTERNET = "0bb18fc0-7c58-4084-aa8b-baa8c7b9347c";
       //身份验证请求客户端服务地址
       public const String REQUESTFORCONFIG_CLIENT = "c2decc0396fferetr87d21121eba3";
       //身份验证请求客户端服务地址（外网）
       public const String REQUESTFORCONFIGINTERNET_CLIENT = "0bb18fc0-grgt-t454-aa8b-baa8c7b9347c";
       //身份验证请求客户端显示设置
       public const String MSGSTYLE = "7bb16fc1-grgt-t453-aa8b-baa8c7b9347c";
       //访客消息标识
       public const String VISITORMESSAGE = "3a730472-3814-4f3d-87c6-2080a98136e6";



       /// <summary>
       /// 测试字符串，可用于特殊处理
       /// </summary>
       public const string TESTSTRING = "486";

       /// <summary>
       /// 颁发分割符
       /// </summary>
       public const char CUTCHAR = '\u0001';

       /// <summary>
       /// char(0)
       /// </summary>
       public const char CUTCHAR2 = '\0';

       /// <summary>
       /// char(2)
       /// </summary>
       public const char CUTCHAR3 = '\u0002';

       /// <summary>
       /// 文件传输使用的分割符
       /// </summary>
       public const char FILECUTCHAR = '*';

        /// <summary>
        /// This and the next two accessors are instance methods, so callers need a MsgMarkDefine
        /// object even though each method only returns a constant.
        /// </summary>
        public String GetSysMessageDefine()
        {
            return SYSMESSAGE;
        }
        /// <summary>
        /// 得到邮件消息标识
        /// </summary>
        public String GetMailMessageDefine()
        {
            return MAILMESSAGE;
        }
        /// <summary>
        /// 得到闹钟消息标识
        /// </summary>
        public String GetAlarmMessageDefine()
        {
            return ALARMMESSAGE;
        }
        /// <summary>
        /// 得到网络传输的字符串信息
        /// </summary>
        public static String GetSendString(String mark, String sender, String receiver, String message, 
            String databaseid, DateTime sendtime, int level, bool hasAttach,String memberIdCollection,
            String memberNameCollection,String chatForm)
        {
            // Fields in order are mark, sender, receiver, message, database id, send time, level,
            // attachment flag, member ids, member names and chat form. Only the last field has no
            // trailing separator. Splitting on CUTCHAR therefore gives exactly 11 pieces, the same
            // count ConfigMessage requires of a reply.
            String sendString = mark+MsgMarkDefine.CUTCHAR;

            // A null or empty argument becomes an empty field. For example, a null sender with
            // receiver "r" still puts r in the third field.
            if (!(sender == null || sender == ""))
                sendString += sender + MsgMarkDefine.CUTCHAR;
            else sendString += "" + MsgMarkDefine.CUTCHAR;
            if (!(receiver == null || receiver == ""))
                sendString += receiver + MsgMarkDefine.CUTCHAR;
            else sendString += "" + MsgMarkDefine.CUTCHAR;
            if (!(message == null || message == ""))
                sendString += message + MsgMarkDefine.CUTCHAR;
            else sendString += "" + MsgMarkDefine.CUTCHAR;
            if (!(databaseid == null || databaseid == ""))
                sendString += databaseid + MsgMarkDefine.CUTCHAR;
            else sendString += "" + MsgMarkDefine.CUTCHAR;
            // The DateTime uses its default ToString, whose format follows the current culture.
            sendString += sendtime +""+ MsgMarkDefine.CUTCHAR;
            sendString += level +""+ MsgMarkDefine.CUTCHAR;
            // The bool is written as True or False.
            sendString += hasAttach + "" + MsgMarkDefine.CUTCHAR;
            if (!(memberIdCollection== null || memberIdCollection == ""))
                sendString += memberIdCollection + MsgMarkDefine.CUTCHAR;
            else sendString += "" + MsgMarkDefine.CUTCHAR;
            if (!(memberNameCollection == null || memberNameCollection == ""))
                sendString += memberNameCollection + MsgMarkDefine.CUTCHAR;
            else sendString += "" + MsgMarkDefine.CUTCHAR;
            // Chat form closes the string without a separator; null or empty adds nothing, leaving
            // the tenth separator as the final character.
            if (!(chatForm == null || chatForm == ""))
                sendString += chatForm;
            else chatForm = "";

            return sendString;
        }

        /// <summary>
        /// Builds the same 14-field layout that MsgContent.MessageContent begins with: mark,
        /// sender, sender name, an empty field, receiver, message, level, attachment flag, member
        /// ids, member names, chat form, attachment file, file name and attachment size. Each field
        /// ends in CUTCHAR, so splitting gives 15 pieces, the last empty.
        /// </summary>
        private static String GetSendString(String mark, String sender, String senderName, String receiver, String message,
int level, int hasAttach, String memberIdCollection,
String memberNameCollection, String chatForm,String attachfile,String filenameonly,
String attachsize)
        {
            System.Text.StringBuilder sendString = new System.Text.StringBuilder();

            sendString.Append( mark + MsgMarkDefine.CUTCHAR );

            if (!(sender == null || sender == ""))
                sendString.Append(sender + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(senderName == null || senderName == ""))
                sendString.Append(senderName + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            // The empty fourth field keeps receiver and later fields at the positions
            // MessageContent uses.
            sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(receiver == null || receiver == ""))
                sendString.Append(receiver + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(message == null || message == ""))
                sendString.Append(message + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            
            // The int values are written as decimal text.
            sendString.Append(level + "" + MsgMarkDefine.CUTCHAR);
            sendString.Append(hasAttach + "" + MsgMarkDefine.CUTCHAR);
            if (!(memberIdCollection == null || memberIdCollection == ""))
                sendString.Append(memberIdCollection + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(memberNameCollection == null || memberNameCollection == ""))
                sendString.Append(memberNameCollection.ToString () + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(chatForm == null || chatForm == ""))
                sendString.Append(chatForm + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(attachfile == null || attachfile == ""))
                sendString.Append(attachfile + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(filenameonly == null || filenameonly == ""))
                sendString.Append(filenameonly + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(attachsize == null || attachsize == ""))
                sendString.Append(attachsize + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);

            sendString.Append("");
            return sendString.ToString();
        }

        /// <summary>
        /// Same layout as the private overload, with two changes. The fourth field carries
        /// sendertime, and time is appended after the final separator. Splitting on CUTCHAR gives
        /// 15 pieces, the last being time; an empty time leaves it empty.
        /// </summary>
        public static String GetSendString2(string mark, string sender, string senderName, string sendertime, string receiver, string message,
    string level, string hasAttach, string memberIdCollection,
    string memberNameCollection, string chatForm, string attachfile, string filenameonly,
    string attachsize, string time)
        {
            System.Text.StringBuilder sendString = new System.Text.StringBuilder();

            sendString.Append(mark + MsgMarkDefine.CUTCHAR);

            if (!(sender == null || sender == ""))
                sendString.Append(sender + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(senderName == null || senderName == ""))
                sendString.Append(senderName + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            // sendertime is appended as given; null yields an empty field.
            sendString.Append(sendertime + MsgMarkDefine.CUTCHAR);
            if (!(receiver == null || receiver == ""))
                sendString.Append(receiver + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(message == null || message == ""))
                sendString.Append(message + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);

            // level and hasAttach are strings here, so null values produce empty fields rather
            // than 0 or False.
            sendString.Append(level + "" + MsgMarkDefine.CUTCHAR);
            sendString.Append(hasAttach + "" + MsgMarkDefine.CUTCHAR);
            if (!(memberIdCollection == null || memberIdCollection == ""))
                sendString.Append(memberIdCollection + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(memberNameCollection == null || memberNameCollection == ""))
                sendString.Append(memberNameCollection.ToString() + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(chatForm == null || chatForm == ""))
                sendString.Append(chatForm + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(attachfile == null || attachfile == ""))
                sendString.Append(attachfile + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(filenameonly == null || filenameonly == ""))
                sendString.Append(filenameonly + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);
            if (!(attachsize == null || attachsize == ""))
                sendString.Append(attachsize + MsgMarkDefine.CUTCHAR);
            else sendString.Append("" + MsgMarkDefine.CUTCHAR);

            // time gets no separator after it, so it ends the string.
            sendString.Append(time);

            return sendString.ToString();
        }

        public static String[] GetReceiveString(String receiveString)
        {
            // Example: "a", CUTCHAR, "b", CUTCHAR splits into "a", "b" and an empty last piece. A
            // null argument throws NullReferenceException.
            return receiveString.Split(MsgMarkDefine.CUTCHAR);
        }

        /// <summary>
        /// Builds the HTML header line that shows sender, name and time in blue. Sender and name
        /// are HTML-encoded, so markup in them shows as text.
        /// </summary>
        public static String MsgSendHtml(String sender, String sendername, DateTime sendtime)
        {
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            html.Append ("<FONT FAMILY:@宋体; SIZE=2px; COLOR=#0000FF>");
            html.Append (System.Net.WebUtility.HtmlEncode(sender));
            html.Append ("(");
            html.Append (System.Net.WebUtility.HtmlEncode(sendername));
            html.Append (") ");
            // The time uses a 24-hour pattern with seconds.
            html.Append (sendtime.ToString("yyyy-MM-dd HH:mm:ss"));
            html.Append ("</FONT><BR>");

            return html.ToString();
        }

        /// <summary>
        /// Same HTML header as MsgSendHtml, with the same encoding of sender and name, but with a
        /// different color value in the font tag.
        /// </summary>
        public static String MsgSendHtml1(string sender, String sendername,DateTime sendtime)
        {
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            html.Append("<FONT FAMILY:@宋体; SIZE=2px; COLOR=#00820a>");
            html.Append(System.Net.WebUtility.HtmlEncode(sender));
            html.Append("(");
            html.Append(System.Net.WebUtility.HtmlEncode(sendername));
            html.Append(") ");
            html.Append(sendtime.ToString("yyyy-MM-dd HH:mm:ss"));
            html.Append("</FONT><BR>");

            return html.ToString();
        }
   }
}
