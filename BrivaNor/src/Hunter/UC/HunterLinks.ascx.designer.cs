namespace BrivaNor.Hunter.UC {
    
    
    public partial class HunterLinks {
        
        /// <summary>
        /// l_hunter_contact_person control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label l_hunter_contact_person;
        
        /// <summary>
        /// l_hunter_phone control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label l_hunter_phone;
        
        /// <summary>
        /// l_hunter_email control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label l_hunter_email;
    }
}
