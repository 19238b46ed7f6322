/*
 * Ties a pie data label option to a plot definition. It supplies the clone maker for that option
 * type, exposes the stored option and builds the container view that draws the labels.
 */
namespace GrapeCity.DataVisualization.Chart
{

using GrapeCity.DataVisualization.Options;


public class _RoundLayoutDataLabelForPieDefinition : _BaseDataLabelDefinition<IPlotDefinition, IRoundLayoutDataLabelForPieOption>, IGenericDataLabelDefinition<IRoundLayoutDataLabelForPieOption>
{

    public _RoundLayoutDataLabelForPieDefinition(
        IPlotDefinition owner,
        IRoundLayoutDataLabelForPieOption option
    ) : base(owner, option)
    {
    }

    /// <summary>
    /// A new maker is created on each call instead of reusing a shared instance.
    /// </summary>
    protected override ICloneMaker<IRoundLayoutDataLabelForPieOption> _createDataLabelOptionCloneMarker()
    {
        return new _RoundLayoutDataLabelForPieOptionCloneMarker();
    }

    public IRoundLayoutDataLabelForPieOption _getOption()
    {
        return this._option;
    }

    public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
    {
        // The container receives this definition and reads the option back through _getOption.
        return new _RoundLayoutDataLabelForPieContainerView(plotView, this);
    }

}
}
