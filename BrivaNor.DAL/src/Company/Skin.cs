/*
 * Reads and sets the display skin of an employer. Company_Basemeans.Company_Skin_ID refers to a
 * row in Company_Skin, which holds each skin's title and template folder.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Company
{
    public class Skin
    {
        public static DataTable GetSkinDetails(string pname)
        {
            SqlParameter[] param ={                                  
                                  new SqlParameter("@pname",pname)                                 
                                  };
            // The left join keeps the employer row when no skin is set or the id has no
            // Company_Skin row; the skin columns are then null. The title is returned under the
            // alias SkinName.
            return DbHelper.ExecuteTable(CommandType.Text, "select a.id,a.pname,a.famous,a.overtime,b.Company_Skin_ID,b.Title as SkinName,b.TemplateFloder from Company_Basemeans a left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID where pname=@pname", param);
        }

        public static DataTable GetAllSkins()
        {
                    
            // Aliases the key as SkinID, the value SetCompanySkin expects.
            return DbHelper.ExecuteTable(CommandType.Text, "select Company_Skin_ID as SkinID,Title, TemplateFloder from Company_Skin");
        }

        //设置雇主皮肤
        public static void SetCompanySkin(string pname,int SkinID)
        {
            SqlParameter[] param ={                                  
                                  new SqlParameter("@pname",pname),
                                  new SqlParameter("@SkinID",SkinID)
                                 
                                  };
            // The SkinID is not checked against Company_Skin here, and a pname with no profile row
            // updates nothing, silently.
            DbHelper.ExecuteNonQuery(CommandType.Text, "update Company_Basemeans set Company_Skin_ID =@SkinID where pname=@pname", param);
        }
    }
}
