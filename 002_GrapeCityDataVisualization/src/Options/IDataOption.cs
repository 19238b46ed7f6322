/*
 * Describes a named, typed data set whose values are untyped objects, along with a list of date
 * format strings.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IDataOption: IOption
    {
        string name { get; set; }
        string type { get; set;}

        /// <summary>
        /// values，根据指定的数据类型存储表格数据
        /// </summary>
        List<object> values { get; set; }
        List<string> dateFormats { get; set; }
    }
}
