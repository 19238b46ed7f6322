/*
 * Chooses the initializer for a legend model by its concrete merged type: range, value or linear.
 * Each initializer receives the model and the model's definitions converted with `asArray()`.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System;

    public class _MergedLegendInitializerBuilder : ILegendInitializerBuilder, IQueryInterface
    {
        public ILegendInitializer _buildLegendInitializer(ILegendDataModel legend)
        {
            // Anything that is not a merged legend, or is a merged legend of another kind, falls
            // through to null. Callers must therefore handle a missing initializer.
            if (legend is IMergedLegendDataModel)
            {
                if (legend is _MergedRangeLegendDataModel)
                {
                    return new _MergedRangeLegendInitializer((_MergedRangeLegendDataModel)legend, ((_MergedRangeLegendDataModel)legend)._definitions.asArray());
                }

                if (legend is _MergedValueLegendDataModel)
                {
                    return new _MergedValueLegendInitializer((_MergedValueLegendDataModel)legend, ((_MergedValueLegendDataModel)legend)._definitions.asArray());
                }

                if (legend is _MergedLinearLegendDataModel)
                {
                    return new _MergedLinearLegendInitializer((_MergedLinearLegendDataModel)legend, ((_MergedLinearLegendDataModel)legend)._definitions.asArray());
                }
            }

            return null;
        }

        /// <summary>
        /// This builder answers only to the legend-initializer interface name and returns null for
        /// every other name.
        /// </summary>
        public IQueryInterface queryInterface(String name)
        {
            if (name == StringExtension.s_iLegendInitializer)
            {
                return this;
            }

            return null;
        }
    }
}
