namespace BrivaNor.wap {
    
    
    public partial class about {
        
        /// <summary>
        /// Top 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected PageTop Top;
        
        /// <summary>
        /// footer 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::BrivaNor.wap.footer footer;
    }
}
