/*
 * Kinds of entries in the friend tree; the default value 0 is Company.
 */
namespace Soldetia.Calvitec.IM.TreeViewExt
{
    public enum FriendItemdType
    {
        Company,
        Group,
        User,
        Converse,
        DefineGroup
    }
}
