using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _TreeMapPlotView<TOwnerView> :
        _BaseHierarchicalPlotView<TOwnerView, ITreeMapPlotDefinition, IHierarchicalPlotData, ITreeMapPointView>,
        ITreeMapPlotView,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithUnselectedStyleOption,
        IWithHoverStyleOption
        where TOwnerView : class, IPlotListLayoutView
    {
    }
}
