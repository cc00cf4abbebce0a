/*
 * Holds a person's whole education history as one list and keeps it as a single JSON text.
 * GetStringData produces that text, and FillDataByString restores Items from it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrivaNor.Model.Person.Resume.Model
{
    /// <summary>
    /// 教育经历的编辑页面
    /// </summary>
    [Serializable]
    public class EducationHistoryModel
    {
        public EducationHistoryModel()
        {
            this.Items = new List<EducationHistoryListItem>();
        }

        /// <summary>
        /// 子项目
        /// </summary>
        public List<EducationHistoryListItem> Items { get; set; }

        /// <summary>
        /// 将对象转成字符的数据
        /// </summary>
        /// <returns></returns>
        public string GetStringData()
        {
            // No entries means an empty string is stored rather than JSON. Loading that string
            // later fails inside the try below and leaves Items unchanged.
            if (Items.Count == 0) return "";
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// 把字符的数据填充成为对象
        /// </summary>
        /// <param name="data"></param>
        public void FillDataByString(string data)
        {
            // Every exception is swallowed, so bad or empty text leaves Items as it was, an empty
            // list after construction.
            try
            {
                EducationHistoryModel model = (EducationHistoryModel)JsonConvert.DeserializeObject(data, typeof(EducationHistoryModel));
                // The parsed list reference replaces Items, so JSON with Items set to null makes
                // Items null.
                this.Items = model.Items;
            }
            catch (Exception)
            { }
        }
    }
}
