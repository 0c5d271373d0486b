/*
 * Holds the address and port of a server, given to the constructor and kept in private fields with
 * no accessor, and exposes an AsySocket through the read-only CSocket property.
 */
using Soldetia.Common;

namespace Soldetia.Calvitec.IM
{
    public class OnlineSocket
    {
        #region 变量
        private string _onlineserver;
        private int _onlineport;
        private AsySocket _socket = null;
        #endregion

        /// <summary>
        /// 构造类
        /// </summary>
        /// <param name="ServerAddress">服务器地址</param>
        /// <param name="ServerPort">服务器端口</param>
        public OnlineSocket(string ServerAddress, int ServerPort)
        {
            _onlineserver = ServerAddress;
            _onlineport = ServerPort;
        }

        /// <summary>
        /// Socket对象
        /// </summary>
        public AsySocket CSocket
        {
            get { return _socket; }
        }
    }
}
