/*
 * Reads the help column of PageAbout into the public Content field on every load; only the first
 * row is used, and an empty table leaves Content null.
 */
using System;
using System.Data;
using BrivaNor.DAL.Basic;

    namespace BrivaNor.About
    {
        public class Help : System.Web.UI.Page
        {
            public string Content;
            protected void Page_Load(object sender, EventArgs e)
            {
                DataTable dt = DbHelper.ExecuteTable("select help from PageAbout");
                if (dt.Rows.Count > 0)
                {
                    this.Content = dt.Rows[0][0].ToString();
                }
            }
        }
    }
