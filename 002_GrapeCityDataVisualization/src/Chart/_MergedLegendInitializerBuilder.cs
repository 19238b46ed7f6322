/*
 * Chooses the initializer for a legend data model. Merged range, value and linear legend models
 * each get their matching initializer, built from the model's definitions as aggregate field
 * encoding legend definitions. Any other legend, merged or not, yields null, so callers must
 * handle the case where there is no initializer. The builder also answers queryInterface with
 * itself for one name and with null for any other.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedLegendInitializerBuilder :
    ILegendInitializerBuilder, IQueryInterface
    {
        public ILegendInitializer _buildLegendInitializer(ILegendDataModel legend)
        {
            // Only merged models are checked further, and the concrete types are tested in a fixed
            // order where the first match wins.
            if (legend is IMergedLegendDataModel)
            {
                if (legend is _MergedRangeLegendDataModel)
                {
                    // The definitions are converted to an array of the aggregate field encoding
                    // type before the initializer takes them.
                    var definitions = (
                        legend as _MergedRangeLegendDataModel)
                        ._definitions
                        .asArray<IAggregateFieldEncodingLegendDefinition>();

                    return new _MergedRangeLegendInitializer(
                        legend as _MergedRangeLegendDataModel,
                        definitions
                    );
                }

                if (legend is _MergedValueLegendDataModel)
                {
                    var definitions = (
                        legend as _MergedValueLegendDataModel)
                        ._definitions
                        .asArray<IAggregateFieldEncodingLegendDefinition>();

                    return new _MergedValueLegendInitializer(
                        legend as _MergedValueLegendDataModel,
                        definitions
                    );
                }
                if (legend is _MergedLinearLegendDataModel)
                {
                    var definitions = (
                        legend as _MergedLinearLegendDataModel)
                        ._definitions
                        .asArray<IAggregateFieldEncodingLegendDefinition>();

                    return new _MergedLinearLegendInitializer(
                        legend as _MergedLinearLegendDataModel,
                        definitions
                    );
                }
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "")
            {
                return this;
            }
            return null;
        }
    }
}
