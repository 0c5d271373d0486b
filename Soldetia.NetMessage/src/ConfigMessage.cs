/*
 * Fetches configuration from a configuration server during construction. A MsgClient connects,
 * sends the mark string, pauses briefly and reads one reply. The reply must split on CUTCHAR into
 * exactly 11 fields. Its fourth field is split on CUTCHAR2 into key=value entries, which fill a
 * collection sorted by key. The client is closed whether parsing succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Soldetia.NetMessage
{
    public class ConfigMessage
    {
        /// <summary>
        /// Filled only by the constructor; Clear sets it to null, after which ConfigCollection
        /// returns null as well.
        /// </summary>
        private SortedList<string, string> _configcollection;
        /// <summary>
        /// 配置集合
        /// </summary>
        public SortedList<string, string> ConfigCollection
        {
            get
            {
                return _configcollection;
            }
        }
        /// <summary>
        /// 得到配置文件
        /// </summary>
        /// <param name="msgMarkDefine">配置服务器的消息标识</param>
        /// <param name="ConfigServerIp">配置服务器的主机地址</param>
        /// <param name="ConfigServerPort">配置服务器的端口</param>
        public ConfigMessage(string msgMarkDefine, string ConfigServerIp, int ConfigServerPort)
        {
            _configcollection = new SortedList<string, string>();
            IMsgClient client = new MsgClient();
            client.Host = ConfigServerIp;
            client.Port = ConfigServerPort;
            //连接服务器
            client.Connect();
            try
            {
                try
                {
                    //发送指令字符串到服务器端
                    client.SendString(client.SendSocket, msgMarkDefine);
                    System.Threading.Thread.Sleep(50);
                    //接收返回值

                    string receivedString = client.CommonReceiveString(client.SendSocket);
                    // A null reply and each later format check throw NullReferenceException. The
                    // SocketException handler does not catch it, so it reaches the caller after
                    // the finally block has closed the client.
                    if (receivedString == null)
                    {
                        throw new NullReferenceException("得到的数据为空数据0");
                    }
                    string[] receiveString = receivedString.Split(MsgMarkDefine.CUTCHAR);
                    if (receiveString.Length != 11)
                    {
                        throw new NullReferenceException("得到的数据为空数据1\n" + receiveString.Length);
                    }
                    // Example: a fourth field of "a=1", then CUTCHAR2, then "b=x=y" yields two
                    // entries, a mapped to 1 and b mapped to x=y.
                    string[] Configs = receiveString[3].Split(MsgMarkDefine.CUTCHAR2);
                    if (Configs.Length == 0)
                    {
                        throw new NullReferenceException("得到的数据为空数据2\n" + Configs.Length);
                    }
                    foreach (string s in Configs)
                    {
                        // Split at the first "=" only, so a value may itself contain "="; entries
                        // without "=" are skipped.
                        string[] configvalue = s.Split(new char[] { '=' }, 2);
                        if (configvalue.Length != 2)
                        {
                            continue;
                        }
                        // SortedList.Add throws ArgumentException for a key already present, so a
                        // reply that repeats a key aborts the constructor.
                        _configcollection.Add(configvalue[0], configvalue[1]);
                    }
                }
                catch (SocketException)
                {
                    // Only socket errors from sending or receiving are rewrapped here, and the
                    // original exception is not kept as the inner one.
                    throw new Exception("请求配置服务器出错!");
                }
            }
            finally
            {
                client.Close();
            }
        }
        /// <summary>
        /// 清0
        /// </summary>
        public void Clear()
        {
            if (_configcollection != null)
            {
                _configcollection = null;
            }
        }
    }
}
