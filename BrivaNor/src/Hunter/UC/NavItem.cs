/*
 * Seven values numbered 0 to 6 by declaration order; inserting renumbers later ones.
 */
namespace BrivaNor.Hunter.UC
{
    public enum NavItem
    {
        Homepage,
        Posts,
        Resumes,
        Service,
        PersonService,
        PersonRequest,
        CompanyRequest
    }
}
