/*
 * Donut-flipping data point label definition that plugs two donut-specific pieces into the shared
 * base definition. It supplies a clone maker for the label option type and builds a
 * _BelrovanDonutFlippingDataPointLabelContainerView for each plot view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;


    public class _BelrovanDonutFlippingDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, GrapeCity.DataVisualization.Options.IGCESDonutFlippingDataLabelOption>
    {
        /// <summary>
        /// 构造配置点标签，指定值
        /// </summary>
        /// <param name="plotDefinition">图定义</param>
        /// <param name="option">选项</param>
        public _BelrovanDonutFlippingDataPointLabelDefinition(IPlotDefinition plotDefinition,
            GrapeCity.DataVisualization.Options.IGCESDonutFlippingDataLabelOption option)
            : base(plotDefinition, option)
        {

        }
        /// <summary>
        /// Supplies a clone maker that copies the fields shared with ordinary data labels plus
        /// placement, angle, offset, shape and a cloned connecting line style.
        /// </summary>
        protected override ICloneMaker<GrapeCity.DataVisualization.Options.IGCESDonutFlippingDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANDonutFlippingDataLabelOptionCloneMarker();
        }

        /// <summary>
        /// Each call creates a new container view bound to the given plot view and this definition.
        /// </summary>
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            return new _BelrovanDonutFlippingDataPointLabelContainerView(plotView, this);
        }
    }
}
