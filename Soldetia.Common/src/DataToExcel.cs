/*
 * An empty class whose only member is a parameterless constructor.
 */
namespace Soldetia.Common
{
    /// <summary>
    /// 数据导出到Excel的通用类
    /// </summary>
    public class DataToExcel
    {
        public DataToExcel()
        {
        }
    }
}
