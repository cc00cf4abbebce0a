/*
 * Reads and writes one employer's rows in the gold-management ledger table. GetRemainAmount takes
 * the balance from the newest top-up row, AddRecord appends an entry whose remaining amount the
 * caller has already worked out, and Delete removes a single entry by ID. No balance is computed
 * here.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Company
{
    public class Money
    {
        public static int GetRemainAmount(string CompanyPName)
        {
            SqlParameter[] param ={
                            new SqlParameter("@CompanyPName",CompanyPName)
                                 };

            // Only rows with isAddMoney=1 are considered, and the highest id wins. An entry added
            // with IsAddMoney false therefore does not change the figure read here.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 RemainAmount from qygoldmanage where qyname=@CompanyPName and isAddMoney=1 order by id desc", param);
            if (dt.Rows.Count > 0)
            {
                // The direct (int) cast requires an int column value; a DBNull there throws
                // InvalidCastException.
                int Remain= (int)dt.Rows[0]["RemainAmount"];
                // Negative balances are clamped, so a stored -5 returns 0, just as when no top-up
                // row exists.
                if (Remain > 0)
                    return Remain;
                else
                    return 0;
            }
            else
                return 0;
        }


        public static bool AddRecord(string CompanyPname,int Amount,int RemainAmount,string message,bool IsAddMoney)
        {

            SqlParameter[] param ={                
                                  new SqlParameter("@CompanyPname",CompanyPname),
                                  new SqlParameter("@Amount",Amount),
                                  new SqlParameter("@RemainAmount",RemainAmount),
                                  new SqlParameter("@message",message),
                                  new SqlParameter("@IsAddMoney",IsAddMoney),
                                  
                                  };
            // addgoldtime comes from the database clock; the stored RemainAmount is exactly what
            // the caller passed.
            DbHelper.ExecuteNonQuery(CommandType.Text, @"insert into QyGoldManage (qyname,Amount,RemainAmount,message,addgoldtime,IsAddMoney) values (@CompanyPname,@Amount,@RemainAmount,@message,getdate(),@IsAddMoney)", param);

            return true;

        }

        public static bool Delete(int ID)
        {

            SqlParameter[] param ={  
                                  new SqlParameter("@ID",ID)                                 
                                  
                                  };
            // Returns true even when no row has that ID.
            DbHelper.ExecuteNonQuery(CommandType.Text, @"delete from QyGoldManage where ID=@ID", param);

            return true;

        }
    }
}
