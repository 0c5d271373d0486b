namespace Soldetia.Network.UDP
{
    /// <summary>
    /// 文件发送管理(FileSendBufferEventArgs所带的发送方)
    /// </summary>
    public class SendFileManager
    {
    }
}
