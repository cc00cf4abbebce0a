namespace BrivaNor
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Panel top_big_banner;
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::System.Web.UI.WebControls.Repeater jobTreeList;
        protected global::System.Web.UI.WebControls.Repeater tradeList;
        protected global::System.Web.UI.WebControls.Repeater hotsearch;
        protected global::System.Web.UI.WebControls.Repeater marquee;
        protected global::System.Web.UI.WebControls.Repeater urgentRP;
        protected global::BrivaNor.UC.AD.FastAD FastAD1;
        protected global::BrivaNor.UC.AD.FastAD FastAD4;
        protected global::BrivaNor.UC.AD.FastAD FastAD5;
        protected global::System.Web.UI.WebControls.Repeater rp_post_high;
        protected global::System.Web.UI.WebControls.Repeater new_company;
        protected global::System.Web.UI.WebControls.Repeater newLeft;
        protected global::System.Web.UI.WebControls.Repeater centerNew;
        protected global::System.Web.UI.WebControls.Repeater data_text_links;
        protected global::System.Web.UI.WebControls.Repeater data_img_links;
    }
}
