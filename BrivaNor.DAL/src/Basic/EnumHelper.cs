/*
 * Turns the Model enums into dictionary items and list items and reads their names and
 * Description texts. Several Model enums give one value more than one name (the names other
 * pages use for it); every value is listed once, under the first member declared for it, and
 * its Description is taken from that member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary.Model;

namespace BrivaNor.DAL.Basic
{
    /// <summary>
    /// 枚举辅助类
    /// </summary>
    public class EnumHelper
    {
        /// <summary>
        /// 枚举转为字典项，Value为枚举值
        /// </summary>
        public static List<DicItem> Enum2DicItem(Type EnumType, bool UseDescriptionAsName)
        {
            List<DicItem> list = new List<DicItem>();
            foreach (FieldInfo field in GetFields(EnumType))
            {
                list.Add(new DicItem
                {
                    Value = Convert.ToInt32(field.GetValue(null)).ToString(),
                    Name = UseDescriptionAsName ? GetDescription(field) : field.Name,
                    PID = "0"
                });
            }
            return list;
        }

        /// <summary>
        /// 枚举转为ListItem，Value为枚举值
        /// </summary>
        public static List<ListItem> Enum2ListItem(Type EnumType, bool UseDescriptionAsName)
        {
            List<ListItem> list = new List<ListItem>();
            foreach (DicItem item in Enum2DicItem(EnumType, UseDescriptionAsName))
                list.Add(new ListItem(item.Name, item.Value));
            return list;
        }

        /// <summary>
        /// 按名称取得枚举值
        /// </summary>
        public static object GetEnumByName(Type EnumType, string name)
        {
            return Enum.Parse(EnumType, name.Trim(), true);
        }

        /// <summary>
        /// 获取枚举对象的描述
        /// </summary>
        public static string GetEnumDescription(object o)
        {
            FieldInfo field = GetField(o);
            return field == null ? o.ToString() : GetDescription(field);
        }

        /// <summary>
        /// 获取枚举对象的名称
        /// </summary>
        public static string GetEnumDisplayName(object o)
        {
            FieldInfo field = GetField(o);
            return field == null ? o.ToString() : field.Name;
        }

        // The members in declaration order, one for each value.
        private static List<FieldInfo> GetFields(Type EnumType)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            List<long> values = new List<long>();
            foreach (FieldInfo field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                long value = Convert.ToInt64(field.GetValue(null));
                if (values.Contains(value))
                    continue;
                values.Add(value);
                fields.Add(field);
            }
            return fields;
        }

        private static FieldInfo GetField(object o)
        {
            long value = Convert.ToInt64(o);
            foreach (FieldInfo field in GetFields(o.GetType()))
                if (Convert.ToInt64(field.GetValue(null)) == value)
                    return field;
            return null;
        }

        private static string GetDescription(FieldInfo field)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : field.Name;
        }
    }
}
