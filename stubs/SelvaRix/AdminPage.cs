// Stand-in for SelvaRix.AdminPage of the SelvaRix library, which can't be had: the base of an admin page.
// Its admin sign-in check (AdminLogin) and "no permission" answer (NoPurview) are those of the project's
// own page base ClassLibrary1.Class1.
using System;

namespace SelvaRix
{
    public class AdminPage : ClassLibrary1.Class1
    {
    }
}
