/*
 * Delegate type taking a sender id string and an event message string.
 */
namespace Soldetia.Common
{
    public delegate void AsySocketEventHandler(string SenderID, string EventMessage);
}
