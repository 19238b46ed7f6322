/*
 * Adds to the shared linear scale rules a builder that claims only x axes with a linear scale
 * type, exposed through one static instance.
 */
using GrapeCity.Common;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _XLinearAxisScalePolicy : _BaseLinearAxisScalePolicy, IAxisScalePolicyBuilder
    {
        public static readonly _XLinearAxisScalePolicy _xLinearAxisScalePolicy = new _XLinearAxisScalePolicy();
        /// <summary>
        /// Returns this shared instance for a linear x axis and null for any other axis or scale
        /// type.
        /// </summary>
        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, GrapeCity.DataVisualization.Options.ValueScaleType scaleType)
        {
            if (scaleType == GrapeCity.DataVisualization.Options.ValueScaleType.Linear)
            {
                if (owner.axisType == GrapeCity.DataVisualization.Options.AxisType.xAxis)
                {
                    return this;
                }
            }
            return null;
        }
        /// <summary>
        /// Its own name is checked before deferring to the names the base linear policy answers.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "_xLinearAxisScalePolicy")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
