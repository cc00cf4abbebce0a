/*
 * Each method forwards its arguments unchanged to the matching method of DAL.Basic.EnumHelper and
 * returns that result. Through these calls, callers build DicItem or ListItem lists from an enum
 * type, look up a value by name, and read a value's description or display name.
 */
using System;
using System.Collections.Generic;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Dictionary.Model;
using System.Web.UI.WebControls;

namespace BrivaNor.BLL.CommonFunction.Data
{
    public class EnumHelper
    {
        public static List<DicItem> Enum2DicItem(Type EnumType, bool UseDescriptionAsName)
        {
            return DAL.Basic.EnumHelper.Enum2DicItem(EnumType, UseDescriptionAsName);
        }

        public static List<ListItem> Enum2ListItem(Type EnumType, bool UseDescriptionAsName)
        {
            return DAL.Basic.EnumHelper.Enum2ListItem(EnumType, UseDescriptionAsName);
        }

        /// <summary>
        /// The return type is object, so callers cast the result to the enum type they passed in.
        /// </summary>
        public static object GetEnumByName(Type EnumType, string name)
        {
            return DAL.Basic.EnumHelper.GetEnumByName(EnumType,  name);
        }

        /// <summary>
        /// 获取枚举对象的描述
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static string GetEnumDescription(object o)
        {
            return DAL.Basic.EnumHelper.GetEnumDescription(o);
        }

        /// <summary>
        /// 获取枚举对象的名称
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static string GetEnumDisplayName(object o)
        {
            return DAL.Basic.EnumHelper.GetEnumDisplayName(o);
        }
    }
}
