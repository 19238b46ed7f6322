/*
 * Linear scale policy for X axes, which reuses all the base linear behaviour. The shared instance
 * is returned by its builder only for linear scales on an X axis, and it adds its own query name
 * ahead of the base ones.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _XLinearAxisScalePolicy : _BaseLinearAxisScalePolicy, IAxisScalePolicyBuilder
    {
        public static readonly _XLinearAxisScalePolicy _xLinearAxisScalePolicy = new _XLinearAxisScalePolicy();

        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if (scaleType == ValueScaleType.Linear && owner.axisType == AxisType.X)
            {
                return this;
            }
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IXLinearAxisScalePolicy")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
