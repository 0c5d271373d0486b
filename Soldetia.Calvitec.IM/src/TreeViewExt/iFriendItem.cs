/*
 * Contract for one friend tree entry: read-write contact fields (identifier, name, integer sex
 * code, phone, mobile, position, department), message and online flags, a display index, and a
 * parameterless RefreshItemState.
 */
namespace Soldetia.Calvitec.IM.TreeViewExt
{
    public interface IFriendItem
    {
        void RefreshItemState();

        bool HasMsg
        {
            get;
            set;
        }

        string FriendID
        {
            get;
            set;
        }

        string FriendName
        {
            get;
            set;
        }

        int FriendSex
        {
            get;
            set;
        }

        string UserPhone
        {
            get;
            set;
        }

        string UserMobile
        {
            get;
            set;
        }

        string UserPosition
        {
            get;
            set;
        }

        string UserDepartment
        {
            get;
            set;
        }

        bool Online
        {
            get;
            set;
        }

        /// <summary>
        /// Integer ordering position; the interface enforces no range or uniqueness.
        /// </summary>
        int DisplayIndex
        {
            get;
            set;
        }
    }
}
