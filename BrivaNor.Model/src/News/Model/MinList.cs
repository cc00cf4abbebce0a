/*
 * A short news list entry with its position index, ID, title, add time, image, summary and color.
 */
using System;

namespace BrivaNor.Model.News.Model
{
    public class MinList
    {
        public int Index { get; set; }
        public int ID { get; set; }
        public string Title { get; set; }
        public DateTime AddTime { get; set; }
        public string Image { get; set; }
        public string Summary { get; set; }
        public string Color { get; set; }
    }
}
