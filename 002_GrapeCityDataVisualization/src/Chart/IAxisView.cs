/*
 * Declares an axis view, the centre of axis handling. It is also an axis model, a dimension list
 * and a tick model builder. It links to its definition and coordinate system, holds a settable
 * scale model, automatic angle and overflow, and wraps the data model's dimensions, domains and
 * tokens. It owns title, grid line, label, category and tick label child views. It measures into
 * an IAxisViewMetricsResult, lays out into a rectangle, and returns layout shapes with or without
 * the title.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisView : IView,
        IModelView,
        IViewWithHitTest,
        IIdentityView,
        IAxisDimensionListModel,
        IAxisModel,
        ITickValueModelBuilder,
        IWithLabelViewTraversal
    {
        IAxisDefinition _getDefinition();

        ICoordinateSystemView _getCoordinateSystemView();

        IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize);

        /// <summary>
        /// The scale model is settable from outside the view.
        /// </summary>
        IAxisScaleModel _scaleModel { get; set; }

        /// <summary>
        /// The automatic angle and overflow are nullable and settable, so null is a valid state.
        /// </summary>
        double? _autoAngle { get; set; }

        TextOverflow? _autoOverflow { get; set; }

        IRectangle _rectangle();

        /// <summary>
        /// 尝试使当前轴的原点与另一个轴的原点对齐
        /// </summary>
        void _adjustOrigin(IAxisOption otherOption, IAxisView otherAxisView);

        void _applyHierarchicalDimension(IDimension dimension);

        /// <summary>
        /// The reset goes to the axis data model, which IAxisDataModel._reset also offers.
        /// </summary>
        void _resetAxisDataModel();

        List<IDimension> _getDimensions();

        DataValueType _getTokenValue(string token, List<DataValueType> keys);

        /// <summary>
        /// The overlay domain is set and read back through _getOverlayDomain.
        /// </summary>
        void _applyOverlayDomain(IDataDomain overlayDomain);

        IDataDomain _getOverlayDomain();

        ValueScaleType _getScaleType();

        /// <summary>
        /// Creates a scale, while _scaleModel holds the current one.
        /// </summary>
        IAxisScale _createAxisScale();

        bool _getExpand();

        void _setExpand(bool value);

        IAxisTitleView _titleView();

        List<IGridLineView> _majorGridLineViews();

        List<IGridLineView> _minorGridLineViews();

        List<IAxisLabelView> _labelViews();

        List<ICategoryValueView> _categoryValueViews();

        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        /// <summary>
        /// containTitle selects whether the title's shape is part of the result.
        /// </summary>
        List<_RectangleShape> _getLayoutShapes(bool containTitle);

        List<_RectangleShape> _getLayoutLabelShapes();

        string _title();

        /// <summary>
        /// 如果开启此项，坐标轴颜色将沿着y轴正方向渐变
        /// </summary>
        bool? _getIsForwardDirection();

        /// <summary>
        /// Null is accepted, as the getter is nullable.
        /// </summary>
        void _setIsForwardDirection(bool? value);

        bool _isMirror();

        double? _getAcutalOrigin();

        /// <summary>
        /// Returns the rectangle for one of this axis's label views.
        /// </summary>
        IRectangle _getLabelViewRectangle(IAxisLabelView labelView);

        AxisPosition _position();

        /// <summary>
        /// Nullable, unlike _position.
        /// </summary>
        AxisPosition? _labels();

        double? _getCorrectAngle();

        List<IAxisTickLabelView> _majorTickLabelViews();

        /// <summary>
        /// Formats a single value using its key list.
        /// </summary>
        string _getLabelFormat(DataValueType value, List<DataValueType> keys);
    }
}
