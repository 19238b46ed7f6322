/*
 * Holds a plot definition, a legend type and a legend option as a read-only context for legend
 * code; the constructor is the only place they are set.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

internal class _PlotLegendItem : ILegendPlotContext
{
    private IPlotDefinition _plotDefinition;

    private LegendType _legendType;

    private ILegendOption _legendOption;

    /// <summary>
    /// Arguments are stored in order as plot definition, legend type and legend option, with no
    /// null checks.
    /// </summary>
    public _PlotLegendItem(IPlotDefinition a, LegendType b, ILegendOption c)
    {
        this.plotDefinition = a;
        this.legendType = b;
        this.legendOption = c;
    }

    public IPlotDefinition plotDefinition
    {
        get
        {
            return this._plotDefinition;
        }
        private set
        {
            this._plotDefinition = value;
        }
    }

    public LegendType legendType
    {
        get
        {
            return this._legendType;
        }
        private set
        {
            this._legendType = value;
        }
    }

    public ILegendOption legendOption
    {
        get
        {
            return this._legendOption;
        }
        private set
        {
            this._legendOption = value;
        }
    }
}
