/*
 * Fills the job-filter user control on its first load. It binds each of five repeaters to the
 * dictionary entries of one DictionaryType: publish date, work experience, education, job type and
 * salary. Each source comes from DBDictionary.GetDicData, and nothing is rebound on postbacks.
 */
using System;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Dictionary;
namespace BrivaNor.PersonDH.UC
{
public class Filter : System.Web.UI.UserControl
{
    protected Repeater rp_Filter_PublishDate;
    protected Repeater rp_Filter_Salary;
    protected Repeater rp_Filter_Exp;
    protected Repeater rp_Filter_Edu;
    protected Repeater rp_Filter_JobType;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            rp_Filter_PublishDate.DataSource = DBDictionary.GetDicData(DictionaryType.发布时间);
            rp_Filter_PublishDate.DataBind();

            rp_Filter_Exp.DataSource = DBDictionary.GetDicData(DictionaryType.工作经验);
            rp_Filter_Exp.DataBind();

            rp_Filter_Edu.DataSource = DBDictionary.GetDicData(DictionaryType.学历);
            rp_Filter_Edu.DataBind();

            rp_Filter_JobType.DataSource = DBDictionary.GetDicData(DictionaryType.职位类型);
            rp_Filter_JobType.DataBind();

            rp_Filter_Salary.DataSource = DBDictionary.GetDicData(DictionaryType.薪水);
            rp_Filter_Salary.DataBind();
        }
    }
}
}
