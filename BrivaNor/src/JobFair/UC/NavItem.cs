/*
 * Three values numbered 0 to 2 by declaration order; inserting renumbers later ones.
 */
using System.Collections.Generic;

namespace BrivaNor.JobFair.UC
{
    public enum NavItem
    {
        List,
        Apply,
        News
    }
}
