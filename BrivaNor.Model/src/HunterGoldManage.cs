/*
 * Holds one gold record for a hunter as a serializable bag of values with no logic: each property
 * reads and writes its own private field, and only the field initializers set defaults.
 */
using System;
namespace BrivaNor.Model
{
    /// <summary>
    ///  猎头/中介金币管理表
    /// </summary>
    [Serializable]
    public class HunterGoldManage
    {   
        public HunterGoldManage()
        { }
        #region Model
        private int _id;
        private int? _hunterid;
        /// <summary>
        /// Gold and HunterGold start at 0 rather than null, so a new record reads zero until set,
        /// though either can still be set back to null.
        /// </summary>
        private int? _gold = 0;
        private int? _huntergold = 0;
        private string _msg;
        private int? _status;
        /// <summary>
        /// DateTime.Now is read from the local clock when each instance is built, so a record
        /// filled later from storage keeps that moment unless addtime is assigned.
        /// </summary>
        private DateTime? _addtime = DateTime.Now;
        /// <summary>
        /// ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 猎头ID
        /// </summary>
        public int? HunterID
        {
            set { _hunterid = value; }
            get { return _hunterid; }
        }
        /// <summary>
        /// 买的数量
        /// </summary>
        public int? Gold
        {
            set { _gold = value; }
            get { return _gold; }
        }
        /// <summary>
        /// 买猎金币记录
        /// </summary>
        public int? HunterGold
        {
            set { _huntergold = value; }
            get { return _huntergold; }
        }
        /// <summary>
        /// 备注描述
        /// </summary>
        public string msg
        {
            set { _msg = value; }
            get { return _msg; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int? status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

    }
}
