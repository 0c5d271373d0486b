/*
 * Delegate type taking a socket id string and an error message string.
 */
namespace Soldetia.Common
{
    public delegate void AsySocketClosedEventHandler(string SocketID, string ErrorMessage);
}
