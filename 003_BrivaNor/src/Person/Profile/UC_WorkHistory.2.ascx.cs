using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.UC.Ctrls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Code;
namespace BrivaNor.Person.Profile
{
    public class UC_WorkHistory : System.Web.UI.UserControl
    {
        protected GridView ItemList;
        protected Panel Panel_data;
        protected Panel Panel_nodata;
        protected LinkButton LinkButton1;
        public String jobTreeID = "";
        public String jobTreeTxt = "";
        public string CompanyPName
        {
            set { ViewState["CompanyPName"] = value; }
            get
            {
                if (ViewState["CompanyPName"] == null)
                    return "";
                else
                    return ViewState["CompanyPName"].ToString();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {
            List<WorkHistoryListItem> listDataModel = new List<WorkHistoryListItem>();
            string strData = BrivaNor.BLL.Person.Profile.GetWorkHistory(CompanyPName);
            if (!string.IsNullOrEmpty(strData))
            {
                WorkHistoryModel dataM = new WorkHistoryModel();
                dataM.FillDataByString(strData);
                listDataModel = dataM.Items;
                CacheData(listDataModel);
            }
            if (listDataModel.Count == 0)//如果没有数据
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
            ItemList.DataSource = listDataModel;
            ItemList.DataBind();
        }
        /// <summary>
        /// 数据列表的按钮操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Edit")//编辑按钮
            {
                GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).Parent.Parent;//通过e.CommandSource获得LinkButton按钮
                ItemList.EditIndex = row.RowIndex;
                BindCtrls();
            }
            else if (e.CommandName == "_Delete")
            {
                try
                {
                    List<WorkHistoryListItem> listDataModel = GetCacheData();
                    string recID = e.CommandArgument.ToString();
                    WorkHistoryListItem item = (from w in listDataModel where w.ID == recID select w).FirstOrDefault();
                    if (item != null)
                    {
                        listDataModel.Remove(item);
                        CacheData(listDataModel);
                        SaveCacheData2DB();
                        ItemList.EditIndex = -1;
                        BindCtrls();
                    }
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("已经删除");
                }
                catch (Exception) { }
            }
            else if (e.CommandName == "_Save")//保存按钮
            {
                try
                {
                    string recID = e.CommandArgument.ToString();
                    List<WorkHistoryListItem> listDataModel = GetCacheData();
                    WorkHistoryListItem item = (from w in listDataModel where w.ID == recID select w).FirstOrDefault();
                    if (item != null)
                    {
                        GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).Parent.Parent;//通过e.CommandSource获得LinkButton按钮
                        TextBox t_from = (TextBox)row.FindControl("t_from");
                        TextBox t_to = (TextBox)row.FindControl("t_to");
                        TextBox t_CompanyName = (TextBox)row.FindControl("t_CompanyName");
                        TextBox t_Department = (TextBox)row.FindControl("t_Department");
                        TextBox t_Introduce = (TextBox)row.FindControl("t_Introduce");
                        PopDivSelecter ddl_CompanyTrade = (PopDivSelecter)row.FindControl("ddl_CompanyTrade");
                        PopDivSelecter ddl_CompanyType = (PopDivSelecter)row.FindControl("ddl_CompanyType");
                        if (ddl_CompanyTrade.SelectItem.Value == "")
                        {
                            BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择公司所属行业");
                            return;
                        }
                        if (ddl_CompanyType.SelectItem.Value == "")
                        {
                            BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择公司性质");
                            return;
                        }
                        item.CompanyName = StrEncode.FormatStr(t_CompanyName.Text.Trim());
                        item.Department = StrEncode.FormatStr(t_Department.Text.Trim());
                        item.Introduce = StrEncode.FormatStr(t_Introduce.Text.Trim());
                        item.StartDate = StrEncode.FormatStr(t_from.Text.Trim());
                        item.EndDate = StrEncode.FormatStr(t_to.Text.Trim());
                        item.CompanyTrade = Convert.ToInt32(ddl_CompanyTrade.SelectItem.Value);
                        item.CompanyTradeName = ddl_CompanyTrade.SelectItem.Text;
                        item.CompanyType = Convert.ToInt32(ddl_CompanyType.SelectItem.Value);
                        item.CompanyTypeName = ddl_CompanyType.SelectItem.Text;
                        item.JobTree = Request["ddl_JobTree"];
                        item.JobTreeName = Request["joblist_txt"];
                        CacheData(listDataModel);
                        SaveCacheData2DB();
                        ItemList.EditIndex = -1;
                        BindCtrls();//重新绑定
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("已经保存");
                    }
                }
                catch (Exception) { }
            }
            else if (e.CommandName == "_Cancel")
            {
                ItemList.EditIndex = -1;
                BindCtrls();
            }
        }
        /// <summary>
        /// 缓存列表数据
        /// </summary>
        /// <param name="data"></param>
        private void CacheData(List<WorkHistoryListItem> data)
        {
            ViewState["DataModel"] = data;
        }
        //获得缓存里的数据
        public List<WorkHistoryListItem> GetCacheData()
        {
            if (ViewState["DataModel"] == null)
                return new List<WorkHistoryListItem>();
            else
                return (List<WorkHistoryListItem>)ViewState["DataModel"];
        }
        /// <summary>
        /// 保存修改后的数据到数据库
        /// </summary>
        private void SaveCacheData2DB()
        {
            WorkHistoryModel dataM = new WorkHistoryModel();
            dataM.Items = GetCacheData();
            BrivaNor.BLL.Person.Profile.UpdateWorkHistory(CompanyPName, dataM.GetStringData());
        }
        /// <summary>
        /// 添加数据按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            List<WorkHistoryListItem> listDataModel = GetCacheData();
            listDataModel.Add(new WorkHistoryListItem());
            CacheData(listDataModel);
            ItemList.DataSource = listDataModel;
            ItemList.EditIndex = listDataModel.Count() - 1;
            ItemList.DataBind();
            Panel_data.Visible = true;
            Panel_nodata.Visible = false;
        }
        protected void ItemList_DataBinding(object sender, EventArgs e)
        {
        }
        protected void ItemList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (e.Row.FindControl("l_CompanyTrade") != null)
                {
                    Label l_CompanyTrade = (Label)e.Row.FindControl("l_CompanyTrade");
                    PopDivSelecter ddl_CompanyTrade = (PopDivSelecter)e.Row.FindControl("ddl_CompanyTrade");
                    ddl_CompanyTrade.DictionaryType = DictionaryType.行业类型DICT1;
                    ddl_CompanyTrade.BlankItemText = "-请选择-";
                    ddl_CompanyTrade.ViewType = PopDivSelecterViewType.Flat;
                    ddl_CompanyTrade.MaxSelectedItemsNum = 1;
                    if (Convert.ToInt32(l_CompanyTrade.Text) > 0)
                    {
                        ddl_CompanyTrade.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = l_CompanyTrade.Text };
                    }

                    Label l_CompanyType = (Label)e.Row.FindControl("l_CompanyType");
                    PopDivSelecter ddl_CompanyType = (PopDivSelecter)e.Row.FindControl("ddl_CompanyType");
                    ddl_CompanyType.DictionaryType = DictionaryType.企业类型DICT5;
                    ddl_CompanyType.BlankItemText = "-请选择-";
                    ddl_CompanyType.ViewType = PopDivSelecterViewType.Flat;
                    ddl_CompanyType.MaxSelectedItemsNum = 1;
                    if (Convert.ToInt32(l_CompanyType.Text) > 0)
                    {
                        ddl_CompanyType.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = l_CompanyType.Text };
                    }
                    var l_JobTree = (Label)e.Row.FindControl("l_JobTree");
                    if (!String.IsNullOrEmpty(l_JobTree.Text)) {
                        jobTreeID = l_JobTree.Text.Trim();
                        jobTreeTxt = publicClass.Job_IDtoChinese(jobTreeID);
                    }
                }
            }
        }
    }
}
