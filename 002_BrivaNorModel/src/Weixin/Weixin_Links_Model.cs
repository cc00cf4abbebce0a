/*
 * Keeps a list of named links, each with a code and URL, and moves it to and from JSON text with
 * Newtonsoft.Json. GetStringData serializes the whole model. FillDataByString parses the text into
 * a temporary model and copies only its Links list onto this instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrivaNor.Model.Weixin
{
    [Serializable]
    public class Weixin_Link_Item
    {
        public Weixin_Link_Item()
        {
            // The ID is DateTime.Now.Ticks as text. When an item is read from JSON, the setter
            // runs after this constructor, so the stored ID replaces this one.
            this.ID = DateTime.Now.Ticks.ToString();
        }
        public string ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Url { get; set; }
    }

    [Serializable]
    public class Weixin_Links_Model
    {
        public List<Weixin_Link_Item> Links
        {
            get;
            set;
        }

        public string GetStringData()
        {
            return JsonConvert.SerializeObject(this);
        }

        public void FillDataByString(string data)
        {
            // Malformed text is not caught here. The Json.NET exception reaches the caller and
            // Links keeps its old value.
            Weixin_Links_Model model = (Weixin_Links_Model)JsonConvert.DeserializeObject(data, typeof(Weixin_Links_Model));
            this.Links = model.Links;
        }
    }
}
