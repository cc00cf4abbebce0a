/*
 * Maps one row of Person_Basemeans. The pname constructor and GetModel both run Fill with a
 * one-row query. Add inserts every mapped field after swapping nulls for default values, and
 * Update writes the fields back by id. Parameters builds one shared set for both statements, and
 * nullable numbers and dates carry database NULL as null in both directions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 求职者资料（Person_Basemeans表）。Update不改联系方式（手机、QQ），联系方式由Profile.UpdateContactDetails保存
    /// </summary>
    [Serializable]
    public class Person_Basemeans
    {
        public Person_Basemeans()
        { }

        /// <summary>
        /// 取用户名为pname的求职者资料
        /// </summary>
        public Person_Basemeans(string pname)
        {
            // A null pname is searched as "", so it only finds a row whose pname is empty.
            Fill("select top 1 * from Person_Basemeans where pname=@key", new SqlParameter("@key", pname ?? ""));
        }

        public int ID { get; set; }
        public string PName { get; set; }
        public string RealName { get; set; }
        public string Sex { get; set; }
        public string HuJi { get; set; }
        public string XianJuDi { get; set; }
        public string IdCode { get; set; }
        public string Race { get; set; }
        public string Picture { get; set; }
        public string Lang { get; set; }
        /// <summary>
        /// This and the nullable ints below hold NULL columns as null instead of 0, so Update can
        /// write NULL back.
        /// </summary>
        public int? Langid { get; set; }
        public string Langlevel { get; set; }
        public string School { get; set; }
        public string Nengli { get; set; }
        public string Workhis { get; set; }
        public string Studyhis { get; set; }
        public string Personintro { get; set; }
        public string Address { get; set; }
        public string Mobile { get; set; }
        public string Oicq { get; set; }
        public string Email { get; set; }
        public int? Status { get; set; }
        public int? EducationTypeID { get; set; }
        public DateTime? Birthday { get; set; }
        public int? WorkYears { get; set; }
        public string Professional { get; set; }
        public int? PoliticalLandscapeID { get; set; }
        public int? PersonNowStatus { get; set; }
        public int? ShenGao { get; set; }
        public string Education_Pic { get; set; }
        public string IDCode_Pic { get; set; }

        /// <summary>
        /// 取编号为id的求职者资料
        /// </summary>
        public void GetModel(int id)
        {
            Fill("select top 1 * from Person_Basemeans where id=@key", new SqlParameter("@key", id));
        }

        /// <summary>
        /// Shared loader for both lookups. key is the only parameter of sql, and the first row
        /// fills every property. With no row the object is left as it was, so a new one keeps ID 0.
        /// </summary>
        private void Fill(string sql, SqlParameter key)
        {
            DataSet ds = DbHelperSQL.Query(sql, key);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow row = ds.Tables[0].Rows[0];
            ID = Convert.ToInt32(row["id"]);
            PName = row["pname"].ToString();
            RealName = row["realname"].ToString();
            Sex = row["Sex"].ToString();
            HuJi = row["huji"].ToString();
            XianJuDi = row["xianjudi"].ToString();
            IdCode = row["Idcode"].ToString();
            Race = row["Race"].ToString();
            Picture = row["picture"].ToString();
            Lang = row["lang"].ToString();
            // Text columns go through ToString, so a NULL becomes "". Numeric columns go through
            // ToInt and keep NULL as null.
            Langid = ToInt(row["langid"]);
            Langlevel = row["langlevel"].ToString();
            School = row["school"].ToString();
            Nengli = row["nengli"].ToString();
            Workhis = row["workhis"].ToString();
            Studyhis = row["studyhis"].ToString();
            Personintro = row["personintro"].ToString();
            Address = row["address"].ToString();
            Mobile = row["mobile"].ToString();
            Oicq = row["oicq"].ToString();
            Email = row["email"].ToString();
            Status = ToInt(row["status"]);
            EducationTypeID = ToInt(row["EducationTypeID"]);
            // A NULL Birthday stays null rather than becoming a placeholder date.
            Birthday = row["Birthday"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["Birthday"]);
            WorkYears = ToInt(row["WorkYears"]);
            Professional = row["Professional"].ToString();
            PoliticalLandscapeID = ToInt(row["PoliticalLandscapeID"]);
            PersonNowStatus = ToInt(row["PersonNowStatus"]);
            ShenGao = ToInt(row["ShenGao"]);
            Education_Pic = row["Education_Pic"].ToString();
            IDCode_Pic = row["IDCode_Pic"].ToString();
        }

        /// <summary>
        /// Only DBNull maps to null; any other value is converted, so a stored 170 gives 170.
        /// </summary>
        private static int? ToInt(object value)
        {
            return value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
        }

        /// <summary>
        /// Turns a null property into DBNull.Value so the parameter sends SQL NULL. An int? without
        /// a value boxes to null, so Value(Langid) then also gives DBNull.
        /// </summary>
        private static object Value(object value)
        {
            return value ?? DBNull.Value;
        }

        private SqlParameter[] Parameters()
        {
            return new SqlParameter[] {
                new SqlParameter("@pname", Value(PName)), new SqlParameter("@realname", Value(RealName)), new SqlParameter("@Sex", Value(Sex)),
                new SqlParameter("@huji", Value(HuJi)), new SqlParameter("@xianjudi", Value(XianJuDi)), new SqlParameter("@Idcode", Value(IdCode)),
                new SqlParameter("@Race", Value(Race)), new SqlParameter("@picture", Value(Picture)), new SqlParameter("@lang", Value(Lang)),
                new SqlParameter("@langid", Value(Langid)), new SqlParameter("@langlevel", Value(Langlevel)), new SqlParameter("@school", Value(School)),
                new SqlParameter("@nengli", Value(Nengli)), new SqlParameter("@workhis", Value(Workhis)), new SqlParameter("@studyhis", Value(Studyhis)), new SqlParameter("@personintro", Value(Personintro)),
                new SqlParameter("@address", Value(Address)), new SqlParameter("@mobile", Value(Mobile)), new SqlParameter("@oicq", Value(Oicq)),
                new SqlParameter("@email", Value(Email)), new SqlParameter("@status", Value(Status)), new SqlParameter("@EducationTypeID", Value(EducationTypeID)),
                new SqlParameter("@Birthday", Value(Birthday)), new SqlParameter("@WorkYears", Value(WorkYears)), new SqlParameter("@Professional", Value(Professional)),
                new SqlParameter("@PoliticalLandscapeID", Value(PoliticalLandscapeID)), new SqlParameter("@PersonNowStatus", Value(PersonNowStatus)),
                new SqlParameter("@ShenGao", Value(ShenGao)), new SqlParameter("@Education_Pic", Value(Education_Pic)), new SqlParameter("@IDCode_Pic", Value(IDCode_Pic)),
                new SqlParameter("@id", ID) };
        }

        public int Add()
        {
            // 新行同Profile.CreateDefaultDetails：未填的编号、身高为-1，状态为0，文字为空
            SqlParameter[] param = Parameters();
            // Every parameter still holding DBNull, because its property was null, gets a default.
            // @Birthday is the exception and is sent as NULL.
            foreach (SqlParameter p in param)
            {
                if (p.Value == DBNull.Value && p.ParameterName != "@Birthday")
                {
                    // @status becomes 0, and a name found in the list string becomes -1. Every
                    // other name becomes "". For example, a null ShenGao sends -1 and a null Email
                    // sends "".
                    p.Value = p.ParameterName == "@status" ? 0 : "@langid,@EducationTypeID,@WorkYears,@PoliticalLandscapeID,@PersonNowStatus,@ShenGao".Contains(p.ParameterName) ? (object)(-1) : "";
                }
            }
            object obj = DbHelperSQL.GetSingle("insert into Person_Basemeans (pname,realname,Sex,huji,xianjudi,Idcode,Race,picture,lang,langid,langlevel,school,nengli,workhis,studyhis,personintro,address,mobile,oicq,email,status,EducationTypeID,Birthday,WorkYears,Professional,PoliticalLandscapeID,PersonNowStatus,ShenGao,Education_Pic,IDCode_Pic)"
                + " values (@pname,@realname,@Sex,@huji,@xianjudi,@Idcode,@Race,@picture,@lang,@langid,@langlevel,@school,@nengli,@workhis,@studyhis,@personintro,@address,@mobile,@oicq,@email,@status,@EducationTypeID,@Birthday,@WorkYears,@Professional,@PoliticalLandscapeID,@PersonNowStatus,@ShenGao,@Education_Pic,@IDCode_Pic);select @@IDENTITY", param);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update()
        {
            return DbHelperSQL.ExecuteSql("update Person_Basemeans set pname=@pname,realname=@realname,Sex=@Sex,huji=@huji,xianjudi=@xianjudi,Idcode=@Idcode,Race=@Race,picture=@picture,lang=@lang,langid=@langid,langlevel=@langlevel,school=@school,nengli=@nengli,workhis=@workhis,studyhis=@studyhis,personintro=@personintro,address=@address,email=@email,status=@status,EducationTypeID=@EducationTypeID,Birthday=@Birthday,WorkYears=@WorkYears,Professional=@Professional,PoliticalLandscapeID=@PoliticalLandscapeID,PersonNowStatus=@PersonNowStatus,ShenGao=@ShenGao,Education_Pic=@Education_Pic,IDCode_Pic=@IDCode_Pic where id=@id", Parameters()) > 0;
        }
    }
}
