namespace BrivaNor
{
    public partial class Admin_Advertise
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm myform;
        protected global::System.Web.UI.WebControls.ListBox Select1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ADName;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio3;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio4;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio5;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio6;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ImgUrl;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button UpImgButton;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ImgWidth;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ImgHeight;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LinkUrl;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LinkAlt;
        protected global::System.Web.UI.WebControls.RadioButtonList LinkTarget;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea ADIntro;
        protected global::System.Web.UI.HtmlControls.HtmlInputText FlashUrl;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload_Flash;
        protected global::System.Web.UI.WebControls.Button UpFlashButton;
        protected global::System.Web.UI.HtmlControls.HtmlInputText FlashWidth;
        protected global::System.Web.UI.HtmlControls.HtmlInputText FlashHeight;
        protected global::System.Web.UI.WebControls.RadioButtonList FlashWmode;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea ADText;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea ADCode;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea WebFileUrl;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Priority;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Views;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Clicks;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox Passed;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
    }
}
