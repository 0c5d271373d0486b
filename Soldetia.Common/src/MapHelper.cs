/*
 * Records layout positions for drawing a tree-shaped map. A MapHelper holds an ordered list of
 * MapPoint entries, and each entry has a begin point, an end point, a span length and an optional
 * child MapHelper for the next level down. AddPoint appends entries in call order, so the first
 * entry counts as leftmost and the last as rightmost, and the Left and Right properties read those
 * two ends. ChildMapHelper and ChildCount look only at the last entry. Each of the Left, Right and
 * child accessors returns Point.Empty, 0 or null on an empty list instead of throwing.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Soldetia.Common
{
    /// <summary>
    /// 绘图映射内存实体
    /// </summary>
    public struct MapPoint
    {
        /// <summary>
        /// MapPoint is a value type, so an entry read from a List comes back as a copy. To change
        /// one, read it, set the property, and assign it back to the same index.
        /// </summary>
        private Point _currentBeginPoint;
        private Point _currentEndPoint;
        private int _currentLength;
        private MapHelper _childMapHelper;
        

        public Point CurrentBeginPoint
        {
            get { return _currentBeginPoint; }
            set { this._currentBeginPoint = value; }
        }
		
        
        public Point CurrentEndPoint
        {
            get { return _currentEndPoint; }
            set { this._currentEndPoint = value; }
        }
		

        
        public int CurrentLength
        {
            get { return _currentLength; }
            set { this._currentLength = value; }
        }

        /// <summary>
        /// Only the reference is stored, so a child MapHelper passed to several entries is the same
        /// object in all of them.
        /// </summary>
        public MapHelper ChildMapHelper
        {
            get { return _childMapHelper; }
            set { this._childMapHelper = value; }
        }
        #region Constructor
        public MapPoint(Point beginPoint, Point endPoint, int length, MapHelper mh)
        {
            this._currentBeginPoint = beginPoint;
            this._currentEndPoint = endPoint;
            this._currentLength = length;
            // mh may be null; ChildCount on the owning MapHelper then gives 0 when this is its
            // last entry.
            this._childMapHelper = mh;
        }
        #endregion
    } 

    /// <summary>
    /// 绘图映射记录
    /// </summary>
    public class MapHelper
    {
		
        /// <summary>
        /// 最左侧信息对象起点
        /// </summary>
        public Point LeftBeginPoint
        {
            get {
                // Example: after AddPoint(A1,A2,5,null) and then AddPoint(B1,B2,8,m),
                // LeftBeginPoint is A1, RightEndPoint is B2, RightLength is 8 and ChildMapHelper
                // is m.
                if (_childPoint.Count > 0)
                    return _childPoint[0].CurrentBeginPoint;
                else
                    return Point.Empty; }
        }
        /// <summary>
        /// 最左侧信息对象终点
        /// </summary>
        public Point LeftEndPoint
        {
            get
            {
                if (_childPoint.Count > 0)
                    return _childPoint[0].CurrentEndPoint;
                else
                    return Point.Empty;
            }
        }
        /// <summary>
        /// 最左侧信息对象跨度
        /// </summary>
        public int LeftLength
        {
            get
            {
                if (_childPoint.Count > 0)
                    return _childPoint[0].CurrentLength;
                else
                    return 0;
            }
        }

        /// <summary>
        /// 最右侧信息对象起点
        /// </summary>
        public Point RightBeginPoint
        {
            get { 
                if (_childPoint.Count > 0)
                    return _childPoint[_childPoint.Count-1].CurrentBeginPoint;
                else
                    return Point.Empty;
            }
        }
        /// <summary>
        /// 最右侧信息对象终点
        /// </summary>
        public Point RightEndPoint
        {
            get
            {
                if (_childPoint.Count > 0)
                    return _childPoint[_childPoint.Count - 1].CurrentEndPoint;
                else
                    return Point.Empty;
            }
        }

        /// <summary>
        /// 子映射对象
        /// </summary>
        public MapHelper ChildMapHelper
        {
            get
            {
                // Entries before the last keep their child maps, but those can be reached only
                // through ChildPoint.
                if (_childPoint.Count > 0)
                    return _childPoint[_childPoint.Count-1].ChildMapHelper;
                else
                    return null; }
        }
        /// <summary>
        /// 子映射对象个数
        /// </summary>
        public int ChildCount
        {
            get { 
                // Reads Count from the last entry's child map; 0 when that entry's ChildMapHelper
                // is null.
                if (_childPoint.Count>0 && _childPoint[_childPoint.Count-1].ChildMapHelper != null)
                    return _childPoint[_childPoint.Count-1].ChildMapHelper.Count;
                else
                    return 0; }
        }

        /// <summary>
        /// 最右侧信息对象跨度
        /// </summary>
        public int RightLength
        {
            get
            {
                if (_childPoint.Count > 0)
                    return _childPoint[_childPoint.Count-1].CurrentLength;
                else
                    return 0;
            }
        }

        /// <summary>
        /// 映射对象
        /// </summary>
        private List<MapPoint> _childPoint = new List<MapPoint>();
        /// <summary>
        /// 映射对象
        /// </summary>
        public List<MapPoint> ChildPoint
        {
            // The live list is exposed, so callers can add, remove or reorder entries and so
            // change what the Left and Right properties report.
            get { return _childPoint; }
        }
        /// <summary>
        /// ChildPoint个数
        /// </summary>
        public int Count
        {
            get { return _childPoint.Count; }
        }
        
        /// <summary>
        /// 添加映射对象
        /// </summary>
        /// <param name="beginPoint">起点</param>
        /// <param name="endPoint">终点</param>
        /// <param name="length">跨度</param>
        public void AddPoint(Point beginPoint, Point endPoint, int length,MapHelper childMap)
        {
            // The points and length are not checked, and duplicate entries are kept separately.
            MapPoint map = new MapPoint(beginPoint, endPoint, length,childMap);
            _childPoint.Add(map);
        }
    }
}
