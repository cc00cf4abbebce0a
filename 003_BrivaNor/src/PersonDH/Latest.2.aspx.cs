using System;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Post.Enums;
namespace BrivaNor.PersonDH
{
public class Latest : System.Web.UI.Page
{
    protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_TradeTree;
    protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_City;
    protected BrivaNor.UC.Ctrls.DropDownList DDL_Salary;
    protected BrivaNor.UC.Ctrls.DropDownList DDL_JobType;
    protected BrivaNor.UC.Ctrls.DropDownList DDL_Edu;
    protected BrivaNor.UC.Ctrls.DropDownList DDL_PublishDate;
    protected UC.Filter Filter1;
    protected PlaceHolder PlaceHolder_List;

    Class1 c1 = new Class1();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            UC.Post_Rich_list c = (UC.Post_Rich_list)this.Page.LoadControl("~/PersonDH/UC/Post_Rich_list.ascx");
            c.ListType = PostListType.最新职位;
            c.ListTitle = "最新职位";
            PlaceHolder_List.Controls.Add(c);

            // Drop Down ListBox
            DDL_Edu.IntItems(DictionaryType.学历);
            DDL_JobType.IntItems(DictionaryType.职位类型);
            DDL_Salary.IntItems(DictionaryType.薪水);
            DDL_PublishDate.IntItems(DictionaryType.发布时间);

            DDL_City.DictionaryType = DictionaryType.地区树;
            DDL_City.BlankItemText = "-请选择-";
            DDL_City.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_City.MaxSelectedItemsNum = 5;

            DDL_TradeTree.BlankItemText = "-请选择-";
            DDL_TradeTree.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Flat;
            DDL_TradeTree.MaxSelectedItemsNum = 5;
            DDL_TradeTree.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.经济行业;

            //处理 URL 传递的参数
            if (Request.Url.ToString().Contains("?"))
            {
                //职位类型
                if (!string.IsNullOrEmpty(c1.q("jobtype")))
                {
                    DDL_JobType.SelectItem = new ListItem { Value = c1.q("jobtype"), Text = "" };
                }

                //学历
                if (!string.IsNullOrEmpty(c1.q("edu")))
                {
                    DDL_Edu.SelectItem = new ListItem { Value = c1.q("edu"), Text = "" };
                }

                //薪水
                if (!string.IsNullOrEmpty(c1.q("salary")))
                {
                    DDL_Salary.SelectItem = new ListItem { Value = c1.q("salary"), Text = "" };
                }

                //发布时间
                if (!string.IsNullOrEmpty(c1.q("pdate")))
                {
                    DDL_PublishDate.SelectItem = new ListItem {Value=c1.q("pdate"),Text=""};
                }
                //工作地区
                if (!string.IsNullOrEmpty(c1.q("city")))
                {
                    DDL_City.SelectItem = new ListItem {Value=c1.q("city"),Text=BrivaNor.Code.publicClass.From_IDtoChinese(c1.q("city"))};
                }
                //经济行业
                if (!string.IsNullOrEmpty(c1.q("trade")))
                {
                    DDL_TradeTree.SelectItem = new ListItem { Value = c1.q("trade"), Text = BrivaNor.Code.publicClass.Trade_IDtoChinese(c1.q("trade")) };
                }

            }



        }
    }
}
}
