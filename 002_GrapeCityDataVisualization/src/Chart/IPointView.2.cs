/*
 * View of one data point. It links back to its plot view and definition and holds its coordinates,
 * styles, and filtered, floated and scale state. It lays itself out and produces its shape, color,
 * data label, tooltip content and aggregate values. Its many base interfaces let legends,
 * conditional formatting, hover, selection and animation act on it.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointView : IView, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, Options.IWithDataPointStyleOption, Options.IWithSelectedStyleOption, Options.IWithUnselectedStyleOption
    {
        IPlotView _getPlotView();
        IPlotDefinition _getPlotDefinition();
        IDataLabelOption _getTextOption();
        IPlotConfigTooltipOption _getTooltipOption();

        void _layout(IRender render, IRenderContext context);

        /// <summary>
        /// Legend filtering has its own getter and setter, separate from _isFiltered.
        /// </summary>
        bool _getLegendFiltered();
        void _setLegendFiltered(bool value);
        bool _isFiltered();
        bool _floated { get; set; }
        double _scale { get; set; }
        /// <summary>
        /// Coordinates are kept as separate x and y lists, each replaced through its setter.
        /// </summary>
        List<double> _getXs();
        void _setXs(List<double> xs);
        List<double> _getYs();
        void _setYs(List<double> ys);
        IStyle _externalStyle { get; set; }

        void cloneId(IPointView source);
        IModelProxy _modelProxy();
        _AttachmentAgentManager _getAttachmentAgentManager();
        IDataLabelContent _dataLabel();
        /// <summary>
        /// instance defaults to null, so the data label view can be requested without supplying
        /// one.
        /// </summary>
        IDataLabelView _dataLabelView(IDataLabelView instance = null);
        IDataPointStyleOption _internalStyle();
        ISelectionStyleOption _internalSelectedStyle();
        ISelectionStyleOption _internalUnselectedStyle();
        ITooltipContent _tooltipContent();
        /// <summary>
        /// Looks up a related tooltip model from x and y coordinates.
        /// </summary>
        IShowTooltipModel queryRelatedTooltipViewModel(double x, double y);

        //判断point是否包含点
        bool contains(IPoint point);

        IPointLayoutListView _pointLayoutListView();

        IShape _shape();
        IDataLabelView _createDataLabelView(IPlotConfigTextOption option);
        double _getStyleSymbolSize();
        string _getStyleSymbolShape();
        IColor _getPointColor();
        List<string> _toLines(string str);
        IStyle _calculateStyle(IRenderContext context);

        Dictionary<string, DataValueType> getItem1();

        IDataPointStyleOption style { get; }

        ISelectionStyleOption selectedStyle { get; }

        ISelectionStyleOption unselectedStyle { get; }
        string additionalKind { get; set; }
        bool _isEmptyModel();
        /// <summary>
        /// aggregate is nullable, so a value can be requested with no aggregate given.
        /// </summary>
        DataValueType _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Aggregate? aggregate);
        IDataSlices _getDataSlices();
        double _getDataIndex();
    }
}
