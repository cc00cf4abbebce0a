/*
 * Doubles single quotes in a value's string form for use inside SQL literals; a null value stays
 * null.
 */
using System;
using System.Web;
using LitJson;
using System.Security.Cryptography;
using ThoughtWorks.QRCode.Codec;
using BrivaNor.BLL.Person;
using System.Data;

namespace BrivaNor.HTML.ashx
{
    public partial class saveData : IHttpHandler
    {

        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
