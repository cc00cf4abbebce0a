namespace BrivaNor.UC.Ctrls
{
    /// <summary>
    /// 弹出框中内容呈现的类型
    /// </summary>
    public enum PopDivSelecterViewType
    {
        /// <summary>
        /// 平面
        /// </summary>
        Flat = 1,

        /// <summary>
        /// 分组
        /// </summary>
        Group,
    }
}
