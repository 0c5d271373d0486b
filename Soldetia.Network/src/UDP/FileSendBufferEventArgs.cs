/*
 * Event data that pairs a SendFileManager with an integer size. Both are set once in the
 * constructor and are exposed read-only.
 */
using System;

namespace Soldetia.Network.UDP
{
    public class FileSendBufferEventArgs : EventArgs
    {
        private SendFileManager _sendfilemanager;
        private int _size;

        public FileSendBufferEventArgs( SendFileManager sendFileManager , int size )
        {
            this._sendfilemanager = sendFileManager;
            this._size = size;
        }

        public SendFileManager SendFileManager
        {
            get { return _sendfilemanager; }
        }

        public int Size
        {
            get { return _size; }
        }
    }
}
