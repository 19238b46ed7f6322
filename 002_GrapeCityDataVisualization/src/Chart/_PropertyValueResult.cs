namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// 获取指定属性的值
    /// </summary>
    public class _PropertyValueResult
    {
        /// <summary>
        /// 属性，获取的值
        /// </summary>
        /// <returns></returns>
        public object value { get; private set; }

        /// <summary>
        /// _PropertyValueResult构造函数
        /// </summary>
        /// <param name="value">获取的值</param>
        /// <returns></returns>
        public _PropertyValueResult(object value)
        {
            this.value = value;
        }
    }
}
