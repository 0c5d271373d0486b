using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Soldetia.Common
{
    /// <summary>
    /// 获取点、坐标信息的类
    /// </summary>
    public class PointHelper
    {
        /// <summary>
        /// 求中间买卖人位置的横向点的坐标
        /// </summary>
        /// <param name="leftBeginPoint">左起点</param>
        /// <param name="leftEndPoint">左终点</param>
        /// <param name="rightBeginPoint">右起点</param>
        /// <param name="rightEndPoint">右终点</param>
        /// <param name="yPosition">Y坐标</param>
        /// <param name="length">横线的长度</param>
        /// <returns>横向点的坐标</returns>
        public static Point CurrentBeginPosition(Point leftBeginPoint, Point leftEndPoint, Point rightBeginPoint, Point rightEndPoint, int yPosition, int length)
        {
            //取得横坐标中间的点
            int x = MiddlePosition(leftBeginPoint, leftEndPoint, rightBeginPoint, rightEndPoint);

            //求坐标点
            return new Point(x - (length / 2), yPosition);
        }


        /// <summary>
        /// 求横向点的坐标
        /// </summary>
        /// <param name="x">起点横坐标</param>
        /// <param name="y">纵坐标</param>
        /// <returns>横向点的坐标</returns>
        public static Point CurrentBeginPosition(int x, int y)
        {
            //求坐标点
            return new Point(x, y);
        }

        /// <summary>
        /// 求横向点的坐标
        /// </summary>
        /// <param name="x">起点横坐标</param>
        /// <param name="y">纵坐标</param>
        /// <param name="length">长度</param>
        /// <returns>横向点的坐标</returns>
        public static Point CurrentEndPosition(int x, int y, int length)
        {
            //求坐标点
            return new Point(x + length, y);
        }

        /// <summary>
        /// 求中间买卖人位置的横向点的坐标
        /// </summary>
        /// <param name="leftBeginPoint">左起点</param>
        /// <param name="leftEndPoint">左终点</param>
        /// <param name="rightBeginPoint">右起点</param>
        /// <param name="rightEndPoint">右终点</param>
        /// <param name="yPosition">Y坐标</param>
        /// <param name="length">横线的长度</param>
        /// <returns>横向点的坐标</returns>
        public static Point CurrentEndPosition(Point leftBeginPoint, Point leftEndPoint, Point rightBeginPoint, Point rightEndPoint, int yPosition, int length)
        {
            //取得横坐标中间的点
            int x = MiddlePosition(leftBeginPoint, leftEndPoint, rightBeginPoint, rightEndPoint);

            //求坐标点
            return new Point(x + (length / 2), yPosition);
        }

        /// <summary>
        /// 求包括横线在内的左右横线中间位置的横坐标,
        /// X = (左起点的X + 左终点的X + 右起点的X + 右终点的X) / 4
        /// </summary>
        /// <param name="leftBeginPoint">左起点</param>
        /// <param name="leftEndPoint">左终点</param>
        /// <param name="rightBeginPoint">右起点</param>
        /// <param name="rightEndPoint">右终点</param>
        /// <returns>int横线中间位置的点</returns>
        public static int MiddlePosition(Point leftBeginPoint, Point leftEndPoint, Point rightBeginPoint, Point rightEndPoint)
        {
            //求中央位置
            return (leftBeginPoint.X + leftEndPoint.X + rightBeginPoint.X + rightEndPoint.X) / 4;
        }

        /// <summary>
        /// 返回横线中间位置的坐标
        /// </summary>
        /// <param name="beginPoint">横线起点坐标</param>
        /// <param name="endPoint">横线终点坐标</param>
        /// <param name="emYSize">写字的字体高度</param>
        /// <returns>横线中间位置的坐标</returns>
        public static Point MiddlePosition(Point beginPoint, Point endPoint, float emYSize)
        {
            //求坐标点
            return new Point((beginPoint.X + endPoint.X) / 2, ImageFontHeight(emYSize, beginPoint.Y));
        }

        /// <summary>
        /// 横线中间位置的坐标
        /// </summary>
        /// <param name="beginPoint">横线起点坐标</param>
        /// <param name="endPoint">横线终点坐标</param>
        /// <returns>横线中间位置的坐标</returns>
        public static Point MiddlePosition(Point beginPoint, Point endPoint)
        {
            //求坐标点
            return new Point((beginPoint.X + endPoint.X) / 2, beginPoint.Y);
        }

        /// <summary>
        /// 仅计算出插入文字坐标
        /// </summary>
        /// <param name="text">插入文字</param>
        /// <param name="emXSize">写字的字体宽度</param>
        /// <param name="x">横线起点横坐标</param>
        /// <param name="emYSize">写字的字体高度</param>
        /// <param name="y">偏移量y</param>
        /// <returns>横线中间位置的坐标</returns>
        public static Point Position(string text, float emXSize, float x, float emYSize, float y)
        {
            //求坐标点
            return new Point(ImageFontWidth(text, emXSize, x), ImageFontHeight(emYSize, y));
        }

        /// <summary>
        /// 仅计算出插入文字坐标
        /// </summary>
        /// <param name="text">插入文字</param>
        /// <param name="emXSize">写字的字体宽度</param>
        /// <param name="x">横线起点横坐标</param>
        /// <param name="y">偏移量y</param>
        /// <returns>横线中间位置的坐标</returns>
        public static Point Position(string text, float emXSize, float x, float y)
        {
            //求坐标点
            return Position(text, emXSize, x, emXSize, y);
        }

        /// <summary>
        /// 计算出横线中间在x轴上的偏移量
        /// </summary>
        /// <param name="text">插入文字</param>
        /// <param name="emSize">写字的字体高度</param>
        /// <param name="x">横线起点横坐标</param>
        /// <returns>横线中间位置在x轴上的偏移量</returns>
        public static int ImageFontWidth(string text, float emSize, float x)
        {
            return (Convert.ToInt32((FontLength(text, emSize) / 2) + x));
        }

        /// <summary>
        ///  计算出横线中间在y轴上的偏移量
        /// </summary>
        /// <param name="emSize">写字的字体高度</param>
        /// <param name="y">横线起点纵坐标</param>
        /// <returns>横线中间位置在y轴上的偏移量</returns>
        public static int ImageFontHeight(float emSize, float y)
        {
            return Convert.ToInt32(emSize / 0.75 + y);
        }

        /// <summary>
        /// 计算出字体的长度
        /// </summary>
        /// <param name="text">字体</param>
        /// <param name="emSize">字体的大小</param>
        /// <returns>字体的长度</returns>
        public static int FontLength(string text, float emSize)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }

            return Convert.ToInt32((text.Length * emSize) / 0.75);
        }

        /// <summary>
        /// 计算出字体的长度
        /// </summary>
        /// <param name="length">字符数</param>
        /// <param name="emSize">字体的大小</param>
        /// <returns>字体的长度</returns>
        public static int FontLength(int length, float emSize)
        {
            return Convert.ToInt32((length * emSize) / 0.75);
        }
    }
}
