using System;

namespace Soldetia.NetMessage
{
    /// <summary>
    /// Write-only message fields. Only MessageContent exposes the serialised result.
    /// </summary>
    public interface IMsgContent
    {
        /// <summary>
        /// 消息标识
        /// </summary>
        String MessageMark { set; }
        /// <summary>
        /// 消息发送者
        /// </summary>
        String Sender { set; }
        /// <summary>
        /// 发送者姓名
        /// </summary>
        String SenderName { set; }
        /// <summary>
        /// 接受者
        /// </summary>
        String Receiver { set; }
        /// <summary>
        /// 发送时间
        /// </summary>
        DateTime SendTime { set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        String Msg { set; }

        /// <summary>
        /// 字体设置
        /// </summary>
        String Font { set; }

        /// <summary>
        /// 字体设置
        /// </summary>
        Boolean Font_Italic { set; }

        /// <summary>
        /// These style flags are written as True or False text into MessageContent.
        /// </summary>
        Boolean Font_Bold { set; }
        Boolean Font_Underline { set; }
        Boolean Font_Strikeout { set; }
        float Font_Size { set; }
        /// <summary>
        /// Serialised as a decimal int; the colour encoding is decided by the receiver.
        /// </summary>
        int Font_Color { set; }

        /// <summary>
        /// 消息优先级
        /// </summary>
        int Level { set; }
        /// <summary>
        /// 是否有附件
        /// </summary>
        int HasAttach { set; }


        /// <summary>
        /// 得到网络传输的字符串信息
        /// </summary>
        String MessageContent { get; }

        /// <summary>
        ///  服务端暂时未用
        /// </summary>
        int ParamLenth { get; set; }
        /// <summary>
        /// 群发中成员的ID集合
        /// </summary>
        string MemberIdCollection { set; }
        /// <summary>
        /// 群发中成员的姓名集合
        /// </summary>
        string MemberNameCollection { set; }
        /// <summary>
        /// 聊天窗口的样式
        /// </summary>
        string ChatForm { set; }

        /// <summary>
        /// 暂时未用
        /// </summary>
        string AttachFile { set; }

        /// <summary>
        /// 暂时未用
        /// </summary>
        string FileNameOnly { set; }

        /// <summary>
        /// 暂时未用
        /// </summary>
        string AttachSize { set; }

        /// <summary>
        /// 暂时未用
        /// </summary>
        DateTime AttachCrTime { set; }

        /// <summary>
        /// 暂时未用
        /// </summary>
        string AttachTextIndex { get; set; }

       /// <summary>
       /// 消息发送(单)
       /// </summary>
       /// <param name="MessageServer">消息服务器地址</param>
       /// <param name="MessagePort">消息服务器端口</param>
        void SendMessage(String MessageServer, int MessagePort);
    }
}
