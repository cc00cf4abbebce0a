/*
 * Wraps a hunter-company record. The class inherits the model's fields, and GetModel copies them
 * in from the BLL's model. It then hands itself back to the same BLL for Add and Update, so an
 * instance is read, edited and saved in place. Exists_nameorlogin checks for name clashes with its
 * own SQL.
 */
using System;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor
{
    /// <summary>
    /// 猎头公司资料（Hunter_gs_Basemeans表）：取出、修改后保存本条记录
    /// </summary>
    [Serializable]
    public class Hunter_gs_Basemeans : BrivaNor.Model.Hunter_gs_Basemeans
    {
        /// <summary>
        /// Each object holds its own BLL instance, and every read and write except
        /// Exists_nameorlogin goes through it.
        /// </summary>
        private readonly BrivaNor.BLL.Hunter_gs_Basemeans bll = new BrivaNor.BLL.Hunter_gs_Basemeans();

        public Hunter_gs_Basemeans()
        { }

        public Hunter_gs_Basemeans(int id)
        {
            GetModel(id);
        }

        /// <summary>
        /// 取编号为id的猎头公司
        /// </summary>
        public void GetModel(int id)
        {
            BrivaNor.Model.Hunter_gs_Basemeans model = bll.GetModel(id);
            // When no row has this id, the fields keep their earlier values. A new object stays
            // empty, and a reused one keeps its old data.
            if (model == null)
            {
                return;
            }
            this.id = model.id;
            cid = model.cid;
            login = model.login;
            pwd = model.pwd;
            CompanyName = model.CompanyName;
            address = model.address;
            type = model.type;
            faren = model.faren;
            email = model.email;
            lxr = model.lxr;
            phone = model.phone;
            zuoji = model.zuoji;
            sfzImg = model.sfzImg;
            yyzzImg = model.yyzzImg;
            otherImg = model.otherImg;
            status = model.status;
            PeopleCount = model.PeopleCount;
            addtime = model.addtime;
        }

        /// <summary>
        /// 增加本条记录，返回编号
        /// </summary>
        public int Add()
        {
            // Passes this object as the model, so the fields set after construction are what get
            // inserted.
            return bll.Add(this);
        }

        /// <summary>
        /// 保存本条记录
        /// </summary>
        public bool Update()
        {
            return bll.Update(this);
        }

        /// <summary>
        /// 按条件取前Top个猎头公司
        /// </summary>
        public System.Data.DataSet GetList(int Top, string strWhere)
        {
            return bll.GetList(Top, strWhere, "id");
        }

        /// <summary>
        /// 登录名或公司名已被使用
        /// </summary>
        public bool Exists_nameorlogin(string login, string CompanyName)
        {
            // Returns true when either the login or the company name matches a row. Null arguments
            // become "" and match only rows holding an empty value.
            return DbHelperSQL.Exists("select count(1) from Hunter_gs_Basemeans where login=@login or CompanyName=@CompanyName",
                new SqlParameter("@login", login ?? ""), new SqlParameter("@CompanyName", CompanyName ?? ""));
        }
    }
}
