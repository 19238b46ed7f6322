/*
 * Line axis for a text-categories coordinate system. It always shows an axis line and never major
 * tick marks. It measures unit labels as 0 by 0 whatever size is suggested. It creates a text
 * title view and line grid-line views. The title is read directly from the axis option and is null
 * when unset.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCategoriesLineAxisView : _BaseLineAxisView<ITextCategoriesCoordinateSystemView>
    {
        public _TextCategoriesLineAxisView(ITextCategoriesCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition) { }
        protected override TickMark _majorTicks() {
            return TickMark.None;
        }
        protected override bool _axisLine() {
            return true;
        }
        public override string _title() {
            IAxisOption option = this._definition._option;
            if (option.title != null) {
                return option.title;
            }
            return null;
        }
        protected override IAxisTitleView _createTitleView() {
            return new _TextAxisTitleView(this);
        }
        protected override ISize _measureUnitLabel(IRender render,ISize suggestedSize) {
            return DrawingFactory.buildSize(0, 0);
        }
        protected override IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint) {
            return new _LineGridLineView(this, tick, isMajor, startPoint, endPoint);
        }
    }
}
