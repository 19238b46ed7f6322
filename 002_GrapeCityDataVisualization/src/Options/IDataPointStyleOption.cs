/*
 * Extends a base style with data point graphics: background and symbol styles, symbol shape and
 * size, border radius, and quadrangle, line and alternate styles. symbolSize is nullable, so an
 * unset size stays distinct from zero.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IDataPointStyleOption : IStyleOption
    {
        #region 图形

        /// <summary>
        /// 背景样式
        /// </summary>
        IStyleOption backgroundStyle { get; set; }
        /// <summary>
        /// 标记符号样式
        /// </summary>        
        IStyleOption symbolStyle { get; set; }
        string symbolShape { get; set; }
        double? symbolSize { get; set; }
        IBorderRadiusOption borderRadius { get; set; }
        IQuadrangleStyleOption quadrangleStyle { get; set; }
        IStyleOption lineStyle { get; set; }
        IStyleOption altStyle { get; set; }
        #endregion
    }
}
