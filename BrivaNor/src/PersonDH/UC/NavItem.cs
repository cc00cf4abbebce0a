/*
 * Six values numbered 0 to 5 by declaration order; inserting renumbers later ones.
 */
namespace BrivaNor.PersonDH.UC
{
    public enum NavItem
    {
        Search,
        Latest,
        Urgent,
        HighSalary,
        PartTime,
        Test
    }
}
