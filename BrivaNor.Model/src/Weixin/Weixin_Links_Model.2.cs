/*
 * Holds a list of link items and turns the model into JSON and back with Json.NET.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrivaNor.Model.Weixin
{
    /// <summary>
    /// 扩展栏目项
    /// </summary>
    [Serializable]
    public class Weixin_Links_Model
    {
        public List<Weixin_Link_Item> Links { get; set; }

        /// <summary>
        /// 数据转换为字符加条件
        /// </summary>
        public string GetStringData()
        {
            return JsonConvert.SerializeObject(this);
        }
        /// <summary>
        /// 根据数据源绑定
        /// </summary>
        public void FillDataByString(string data)
        {
            // Parses into a separate instance and then replaces this one's Links with that list,
            // so the old list is dropped rather than merged.
            Weixin_Links_Model mode = (Weixin_Links_Model)JsonConvert.DeserializeObject(data, typeof(Weixin_Links_Model));
            this.Links = mode.Links;
        }
    }
}
