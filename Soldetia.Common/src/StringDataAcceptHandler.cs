/*
 * Delegate type taking a receiver id and string data.
 */
namespace Soldetia.Common
{
    public delegate void StringDataAcceptHandler(string AccepterID, string AcceptData);
}
