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
            // The ID comes from the current tick count, raised past the last issued value so that
            // items created in the same tick still get distinct IDs.
            ID = NextId();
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
}
