/*
 * Form actions and states with explicit codes; the hex literals are plain integers, so First is 16
 * and CheckProtect 21, covering 1 to 22 with no zero member.
 */
namespace Soldetia.Common
{
    public enum FormState
    {
        Add = 1,
        ApplyProtect = 20,
        Cancel = 7,
        Check = 11,
        CheckProtect = 0x15,
        Delete = 6,
        Edit = 2,
        First = 0x10,
        Help = 13,
        Last = 0x13,
        List = 3,
        Next = 0x12,
        Preview = 4,
        PreviewCloser = 0x16,
        Previous = 0x11,
        Print = 5,
        Quit = 8,
        Refresh = 15,
        Save = 14,
        Search = 9,
        Set = 10,
        UnCheck = 12
    }
}
