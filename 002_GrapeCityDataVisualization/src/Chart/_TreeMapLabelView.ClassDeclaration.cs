using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _TreeMapLabelView :
        _BaseView<ITreeMapPointView>,
        ITreeMapLabelView
    {
    }
}
