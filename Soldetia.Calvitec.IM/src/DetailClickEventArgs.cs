using System;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 名片"详细资料"单击事件参数
    /// </summary>
    public class DetailClickEventArgs : EventArgs
    {
        private string _pid;

        /// <summary>
        /// 构造类
        /// </summary>
        /// <param name="pid">用户PID</param>
        public DetailClickEventArgs(string pid)
        {
            _pid = pid;
        }

        /// <summary>
        /// 用户PID
        /// </summary>
        public string PID
        {
            get { return _pid; }
        }
    }
}
