// Stand-in for System.Web.UI.MobileControls.MobileUserControl (System.Web.Mobile.dll), whose Mono 6.8 build
// holds no types. The site's page top and footer controls derive from it and use it as a plain user control.
using System;

namespace System.Web.UI.MobileControls
{
    public class MobileUserControl : UserControl
    {
    }
}
