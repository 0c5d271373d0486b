using System;

namespace Soldetia.Calvitec.IM.Emotion
{
    /// <summary>
    /// 表情点击事件参数
    /// </summary>
    public class EmotionItemMouseClickEventArgs : EventArgs
    {
        private EmotionItem _item;

        /// <summary>
        /// 构造事件参数
        /// </summary>
        /// <param name="item">被点击的表情</param>
        public EmotionItemMouseClickEventArgs(EmotionItem item)
        {
            _item = item;
        }

        /// <summary>
        /// 被点击的表情
        /// </summary>
        public EmotionItem Item
        {
            get { return _item; }
        }
    }
}
