
/*
 * Hit-testable label view that can be shifted by dx and dy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //只有特征类型的LabelView，它会允许在TranslateInterpreter进行平移
    public interface ISupportTranslateLabelView : ILabelView, IViewWithHitTest
    {
        void _translate(double dx, double dy);
    }
}
