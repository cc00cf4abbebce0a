/*
 * Wraps a list of work history items and round-trips it through a JSON string with
 * Newtonsoft.Json. GetStringData serializes the whole object, and FillDataByString replaces Items
 * with the list read back from such a string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrivaNor.Model.Person.Resume.Model
{
	/// <summary>
	/// 工作经历实体
	/// </summary>
	[Serializable]
    public class WorkHistoryModel
    {
		public WorkHistoryModel()
        {
            Items = new List<WorkHistoryListItem>();
        }
        /// <summary>
        /// 获取工作经历列表
        /// </summary>
        public List<WorkHistoryListItem> Items { get; set; }

        /// <summary>
        /// 获取字符串格式数据
        /// </summary>
        /// <returns>字符串格式数据</returns>
        public string GetStringData()
        {
            // An empty list is stored as "" rather than as JSON.
            if (Items.Count == 0)
                return "";

            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// 使用字符串数据填充实体
        /// </summary>
        /// <param name="data">字符串格式数据</param>
        public void FillDataByString(string data)
        {
            try
            {
                WorkHistoryModel obj = (WorkHistoryModel)JsonConvert.DeserializeObject(data, typeof(WorkHistoryModel));

                Items = obj.Items;
            }
            catch (Exception)
            {
                // Any exception while parsing or reading the result leaves Items unchanged.
                return;
            }            
        }
    }
}
