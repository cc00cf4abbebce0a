namespace BrivaNor.Model._1ZP
{
    /// <summary>
    /// A null key is passed on unchanged to whatever performs the search.
    /// </summary>
    public class PostSearchKey
    {
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string key { get; set; }

        /// <summary>
        /// 构造一个新实例
        /// </summary>
        public PostSearchKey()
        {
        }
    }
}
