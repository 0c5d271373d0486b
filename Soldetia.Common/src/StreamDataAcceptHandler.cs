/*
 * Delegate type taking a receiver id and a byte array of data.
 */
namespace Soldetia.Common
{
    public delegate void StreamDataAcceptHandler(string AccepterID, byte[] AcceptData);
}
