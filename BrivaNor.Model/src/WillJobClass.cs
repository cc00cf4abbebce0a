/*
 * Holds one wanted job name with its id and the id of who added it, as a serializable record whose
 * properties only read and write their fields.
 */
using System;
namespace BrivaNor.Model
{
    /// <summary>
    /// 求职期望职位名
    /// </summary>
    [Serializable]
    public class WillJobClass
    {
        public WillJobClass() { }
        #region Model
        private int _id;
        private string _name;
        /// <summary>
        /// Nullable, so an entry may have no adder; nothing checks that the id exists.
        /// </summary>
        private int? _whoid;
        /// <summary>
        /// ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 职位名
        /// </summary>
        public string name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 谁添加的ID
        /// </summary>
        public int? whoID
        {
            set { _whoid = value; }
            get { return _whoid; }
        }
        #endregion Model

    }
}
