/*
 * Chinese weekday names, Monday through Sunday, as string constants; const values are copied into
 * calling assemblies when those compile.
 */
namespace Soldetia.Common
{
    public struct Week
    {
        public const string Monday = "星期一";
        public const string Tuesday = "星期二";
        public const string Wednesday = "星期三";
        public const string Thursday = "星期四";
        public const string Friday = "星期五";
        public const string Saturday = "星期六";
        public const string Sunday = "星期日";
    }
}
