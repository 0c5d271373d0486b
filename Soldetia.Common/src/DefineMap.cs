namespace Soldetia.Common
{
    /// <summary>
    /// 映射的外边距及距离定义
    /// </summary>
    public class DefineMap
    {
        /// <summary>
        /// 标题和内容的行距
        /// </summary>
        public const int DISTANCE_HEIGHT = 60;
        /// <summary>
        /// 标题和内容的列距
        /// </summary>
        public const int DISTANCE_WIDTH = 30;
        /// <summary>
        /// x坐标轴的跨度 ，第二行距离X轴的高度
        /// </summary>
        public const int DISTANCE_X = 10;
        /// <summary>
        /// y坐标轴的跨度 标题后的信息，距离内容
        /// </summary>
        public const int DISTANCE_Y = 10;
        /// <summary>
        /// 标题字号
        /// </summary>
        public const float TitleEmSize = 12f;
        /// <summary>
        /// 内容字体大小
        /// </summary>
        public const float ContentEmSize = 10f;
        /// <summary>
        /// 字体(宋体等)
        /// </summary>
        public const string FamilyName = "宋体";
    }
}
