/*
 * Read-only value pairing a rectangle, given by its left, right, top and bottom edges in integer
 * coordinates, with a department code and a post code. Fields are set only by the constructor and
 * exposed through get-only properties; the edges are not checked for order.
 */
namespace Soldetia.Common
{
    public struct HospotMap
    {
        private int _leftX;
        private int _rightX;
        private int _topY;
        private int _downY;
        private string _departmentCode;
        private string _postCode;
        /// <summary>
        /// Edges come before codes, and horizontal edges before vertical ones: HospotMap(10, 50,
        /// 20, 40, d, p) spans x 10 to 50 and y 20 to 40. default(HospotMap) holds zeros and null
        /// codes.
        /// </summary>
        public HospotMap(int leftX, int rightX, int topY, int downY, string deptCode, string postCode)
        {
            this._leftX = leftX;
            this._rightX = rightX;
            this._topY = topY;
            this._downY = downY;
            this._departmentCode = deptCode;
            this._postCode = postCode;
        }

        public int LeftX
        {
            get
            {
                return this._leftX;
            }
        }

        public int RightX
        {
            get
            {
                return this._rightX;
            }
        }

        public int TopY
        {
            get
            {
                return this._topY;
            }
        }

        public int DownY
        {
            get
            {
                return this._downY;
            }
        }

        public string DepartmentCode
        {
            get
            {
                return this._departmentCode;
            }
        }

        public string PostCode
        {
            get
            {
                return this._postCode;
            }
        }
    }
}
