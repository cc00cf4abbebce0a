/*
 * Adds TextBox subclasses that render as HTML5 inputs of type date, range, number, url or email.
 * Each one adds a type attribute and then lets TextBox write the rest of its attributes, so all
 * other TextBox behaviour is unchanged.
 */
using System.Web.UI.WebControls;
using System.Web.UI;

namespace BrivaNor.BLL.Ctrls
{
    #region TextBox  Html5
    /// <summary>
    /// Only the rendered markup changes; the posted value still arrives through the string Text
    /// property, so any parsing is left to the caller.
    /// </summary>
    public class TextBox_Html5_Date : TextBox
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // The attribute is added before the base call, so it is queued ahead of the attributes
            // that TextBox writes.
            writer.AddAttribute("type", "date");
            base.AddAttributesToRender(writer);
        }
    }

    public class TextBox_Html5_Range : TextBox
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute("type", "range");
            base.AddAttributesToRender(writer);
        }
    }

    public class TextBox_Html5_Number : TextBox
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute("type", "number");
            base.AddAttributesToRender(writer);
        }
    }

    public class TextBox_Html5_URL : TextBox
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute("type", "url");
            base.AddAttributesToRender(writer);
        }
    }

    public class TextBox_Html5_Email : TextBox
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute("type", "email");
            base.AddAttributesToRender(writer);
        }
    }
    #endregion
}
