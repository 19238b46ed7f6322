/*
 * Declares a trendline overlay's style, label, field pair, detail level, detail key and text
 * options.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface ITrendlineOverlayOption : IOverlayOption
    {
        IStyleOption style { get; set; }

        string label { get; set; }

        /// [xField, yField] coordinate system fields.
        List<string> field { get; set; }

        DetailLevel detailLevel { get; set; }

        /// detail dimension values.
        List<DataValueType> detailKey { get; set; }

        /// <summary>
        /// Accepts any ITrendlineTextOption, including an ITrendlineEquationOption.
        /// </summary>
        ITrendlineTextOption text { get; set; }

    }
}
