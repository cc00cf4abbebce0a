// Stand-in for HHLimit.HH of the HHLimit library, which can't be had. The admin sign-in page
// (Admin/Default.2.aspx.cs) only constructs it and calls nothing on it.
namespace HHLimit
{
    public class HH
    {
    }
}
