namespace BrivaNor
{
    public partial class Admin_Advertise_AddZone
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm myform;
        protected global::System.Web.UI.WebControls.DropDownList ChannelID;
        protected global::System.Web.UI.WebControls.Literal LT1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ZoneName;
        protected global::System.Web.UI.WebControls.TextBox ZoneJSName;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea ZoneIntro;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio3;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio4;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio5;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio6;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio7;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio8;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Select1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Pop_Left;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Pop_Top;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Move_Left;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Move_Top;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Move_Delta;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Fixed_Left;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Fixed_Top;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Select2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Float_Left;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Float_Top;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio9;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ZoneSize;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio10;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ZoneWidth;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ZoneHeight;
        protected global::System.Web.UI.WebControls.RadioButtonList ShowType;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox Active;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
