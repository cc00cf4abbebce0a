using System;

namespace BrivaNor.Model.Weixin
{
    /// <summary>
    /// 绑定
    /// </summary>
    [Serializable]
    public class Weixin_Link_Item
    {
        public Weixin_Link_Item()
        {
            // The ID comes from the current tick count. Two items created in the same tick would
            // get the same ID.
            ID = DateTime.Now.Ticks.ToString();
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Url { get; set; }
    }
}
