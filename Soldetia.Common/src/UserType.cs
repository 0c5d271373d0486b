/*
 * User categories with codes 0 to 3; default(UserType) is SysAdmin.
 */
namespace Soldetia.Common
{
    public enum UserType
    {
        Designated = 1,
        Logistics = 3,
        Member = 2,
        SysAdmin = 0
    }
}
