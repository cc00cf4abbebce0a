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
            // The ID is the tick count as text, raised past the last issued value so that items
            // created in the same tick still get distinct IDs. When an item is read from JSON, the
            // setter runs after this constructor, so the stored ID replaces this one.
            this.ID = NextId();
        }

        private static long _lastTicks;

        private static string NextId()
        {
            long now = DateTime.Now.Ticks;
            long last, next;
            do
            {
                last = System.Threading.Interlocked.Read(ref _lastTicks);
                next = now > last ? now : last + 1;
            } while (System.Threading.Interlocked.CompareExchange(ref _lastTicks, next, last) != last);
            return next.ToString();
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
