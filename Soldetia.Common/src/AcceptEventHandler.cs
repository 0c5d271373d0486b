/*
 * Delegate type for callbacks that take one AsySocket and return nothing.
 */
namespace Soldetia.Common
{
    public delegate void AcceptEventHandler(AsySocket AcceptedSocket);
}
