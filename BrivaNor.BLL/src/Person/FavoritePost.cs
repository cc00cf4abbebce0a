/*
 * Returns the favorite count the data layer reports for a person, after passing the name through
 * StrEncode.FormatStr.
 */
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.Person
{
    //收藏职位数量
    public class FavoritePost
    {
        //收藏职位数量
        public static int GetFavoriteNum(string pname)
        {
            pname = StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Person.FavoritePost.GetFavoriteNum(pname);
        }
    }
}
