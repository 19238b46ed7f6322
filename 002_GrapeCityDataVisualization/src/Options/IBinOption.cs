using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{

    /// <summary>
    /// Several step values may be given, e.g. 10 and 50.
    /// </summary>
    public interface IBinOption: IOption
    {
        /// <summary>
        /// 无默认值
        /// <para>
        /// 间隔/步长
        /// </para>
        /// </summary>
        List<double> steps { get; set; }
    }
}
