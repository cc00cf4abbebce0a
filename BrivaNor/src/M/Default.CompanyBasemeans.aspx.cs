/*
 * Gives the partial Default page a Company_Basemeans instance, created anew with each page object.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Collections.Generic;
using BrivaNor.DAL.Basic;

namespace BrivaNor.M
{
public partial class Default : System.Web.UI.Page
{
    Company_Basemeans cb = new Company_Basemeans();
}
}
