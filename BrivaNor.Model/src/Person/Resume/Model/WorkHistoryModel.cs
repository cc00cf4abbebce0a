/*
 * Holds a person's whole work history as one list and stores it as a single JSON text.
 * GetStringData writes the model out, and FillDataByString reads such text back into Items.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrivaNor.Model.Person.Resume.Model
{
    /// <summary>
    /// 工作经验的编辑页面
    /// </summary>
    [Serializable]
    public class WorkHistoryModel
    {
        public WorkHistoryModel()
        {
            this.Items = new List<WorkHistoryListItem>();
        }

        /// <summary>
        /// 子项目
        /// </summary>
        public List<WorkHistoryListItem> Items { get; set; }

        /// <summary>
        /// 将对象转成字符的数据
        /// </summary>
        /// <returns></returns>
        public string GetStringData()
        {
            // An empty list is stored as an empty string rather than JSON. Reading that value back
            // goes through the failure path of FillDataByString and leaves Items unchanged.
            if (Items.Count == 0) return "";
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// 把字符的数据填充成为对象
        /// </summary>
        /// <param name="data"></param>
        public void FillDataByString(string data)
        {
            // Any exception, from malformed or empty text, is swallowed. Items then keeps its
            // previous value, which right after construction is an empty list.
            try
            {
                WorkHistoryModel model = (WorkHistoryModel)JsonConvert.DeserializeObject(data, typeof(WorkHistoryModel));
                // The parsed list reference is copied as is, so JSON that sets Items to null
                // leaves Items null.
                this.Items = model.Items;
            }
            catch (Exception)
            { }
        }
    }
}
