// Stand-in for CsbFusion.Model of the CsbFusion library (the maker's statistics), which can't be had.
namespace CsbFusion
{
    public class Model
    {
        /// <summary>
        /// 图表的颜色（依次用于各个数据）
        /// </summary>
        public static string[] array = { "AFD8F8", "F6BD0F", "8BBA00", "FF8E46", "008E8E", "D64646", "8E468E", "588526", "B3AA00", "008ED6" };
    }
}
