/*
 * Records one company gold entry as a serializable field holder with no logic, in a separate
 * namespace from the other records.
 */
using System;
namespace Maticsoft.Model
{
	/// <summary>
	/// Qygoldmanage:企业猎金币管理记录表
	/// </summary>
	[Serializable]
	public class Qygoldmanage
	{

        public Qygoldmanage(){}
		#region Model
		private int _id;
		private string _qyname;
		private int _amount;
		/// <summary>
		/// Both amounts are non-nullable and start at 0, and nothing keeps RemainAmount at or below
		/// Amount.
		/// </summary>
		private int _remainamount;
        /// <summary>
        /// HunterGold starts at 0 and message at an empty string, so neither reads as null on a new
        /// record.
        /// </summary>
        private int? _huntergold=0;
        private string _message = "";
        /// <summary>
        /// No initializer, so a new record holds DateTime.MinValue, not the current time, until
        /// addgoldtime is set.
        /// </summary>
        private DateTime _addgoldtime;
		private int? _personid;
		/// <summary>
		/// A plain bool, so a new record reads false; it has no unset state.
		/// </summary>
		private Boolean _isaddmoney;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 企业全拼
		/// </summary>
		public string qyname
		{
			set{ _qyname=value;}
			get{return _qyname;}
		}
        /// <summary>
        /// 总金额
        /// </summary>
		public int Amount
		{
			set{ _amount=value;}
			get{return _amount;}
		}
        /// <summary>
        /// 剩余金额
        /// </summary>
		public int RemainAmount
		{
			set{ _remainamount=value;}
			get{return _remainamount;}
		}
        /// <summary>
        /// 猎金币数
        /// </summary>
        public int? HunterGold {
            set { _huntergold = value; }
            get { return _huntergold; }
        }

        /// <summary>
        /// 买猎金币记录
        /// </summary>
        public string message {
            set { _message = value; }
            get { return _message; }
        }
        /// <summary>
        /// 添加猎钻时间
        /// </summary>
        public DateTime addgoldtime
		{
			set{ _addgoldtime=value;}
			get{return _addgoldtime;}
		}
		/// <summary>
		/// 添加猎钻的用户ID
		/// </summary>
		public int? personid
		{
			set{ _personid=value;}
			get{return _personid;}
		}
		/// <summary>
		/// 是否消费
		/// </summary>
		public Boolean IsAddMoney
		{
			set{ _isaddmoney=value;}
			get{return _isaddmoney;}
		}
		#endregion Model

	}
}
