namespace BrivaNor.BLL.Config
{
    /// <summary>
    /// 模板替换项：模板中的 {ItemName} 替换为 ItemText
    /// </summary>
    public class TemplateReplaceItem
    {
        public string ItemName { get; set; }
        public string ItemText { get; set; }
    }
}
