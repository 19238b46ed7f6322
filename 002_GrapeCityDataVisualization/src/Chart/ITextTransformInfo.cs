/*
 * Anchored matrix transform info that also carries settable text and reports whether it has been
 * interpolated.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextTransformInfo : IAnchoredTransformInfo, IMatrixTransformInfo
    {
        //用于区分页码
        string _getText();
        void _setText(string value);
        //用于动画边界处理
        bool? _getLerped();
    }
}
