namespace BrivaNor.Hunter.UC {
    
    
    public partial class GroupItem {
        
        /// <summary>
        /// Repeater_posts control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Repeater Repeater_posts;
    }
}
