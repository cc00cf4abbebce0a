/*
 * Holds one system notice for a company as a serializable record whose properties only read and
 * write their fields.
 */
using System;
namespace BrivaNor.Model
{
    /// <summary>
    /// 系统通知消息
    /// </summary>
    [Serializable]
    public class systemMsg
    {
        public systemMsg()
        { }
        #region Model
        private int _id;
        /// <summary>
        /// A plain int, so a new message has company id 0 until it is set.
        /// </summary>
        private int _hunter_gs_id;
        private string _msg;
        /// <summary>
        /// Starts at 0, so a new message counts as not looked at; look is an int, so values other
        /// than 0 and 1 are accepted.
        /// </summary>
        private int _look = 0;
        /// <summary>
        /// Non-nullable and set from the local clock at construction.
        /// </summary>
        private DateTime _addtime = DateTime.Now;
        /// <summary>
        /// 信息ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 公司ID
        /// </summary>
        public int Hunter_gs_id
        {
            set { _hunter_gs_id = value; }
            get { return _hunter_gs_id; }
        }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string msg
        {
            set { _msg = value; }
            get { return _msg; }
        }
        /// <summary>
        /// 1为已查看
        /// </summary>
        public int look
        {
            set { _look = value; }
            get { return _look; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

    }
}
