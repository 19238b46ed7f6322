/*
 * Defines two internal enums, legend visual kinds and label positions; NotSet comes first, so it
 * is the label position's default zero value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public enum _LegendVisualType
    {
        Buildin, Itemized, Linear
    }

    public enum _LabelPosition
    {
        /// <summary>
        /// make editor happy.
        /// </summary>
        NotSet,
        Center,
        Inside,
        Outside
    }
}
