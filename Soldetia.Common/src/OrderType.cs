/*
 * Sort direction codes; DESC is 0, so default(OrderType) is DESC.
 */
namespace Soldetia.Common
{
    public enum OrderType
    {
        ASC = 1,
        DESC = 0
    }
}
