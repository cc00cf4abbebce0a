/*
 * Escapes text for use inside single-quoted SQL string literals, as a private static helper of the
 * partial qyData HTTP handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using BrivaNor.DAL.Basic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BrivaNor.DAL.Company;
using BrivaNor.BLL.Company;
using LitJson;
using BrivaNor.DAL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage;
using System.Data.Common;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.PersonYPmanage.Models;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;

namespace BrivaNor.HTML.ashx {
    /// <summary>
    /// qyData 的摘要说明
    /// </summary>
    public partial class qyData : IHttpHandler {

        private static string SqlText(string value) {
            // Doubles each single quote, so O'Neil becomes O''Neil and reads as one literal; a
            // null input returns an empty string instead of throwing.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
