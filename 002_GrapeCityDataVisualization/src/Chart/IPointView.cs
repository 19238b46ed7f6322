/*
 * View of one data point. It joins many role interfaces for hit testing, hover, selection,
 * legends, conditional formatting and animation. It links back to its plot definition, its plot
 * view and its point layout list view. It holds settable x and y value lists, a floated flag, an
 * external style and a legend filtered state, and from these it produces its shape, calculated
 * style, color, data label and tooltip content.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointView : IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IScalableView, IHoverView,IAdornerSelectingView, ISelectingView, IIdentityView,
        ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView,
        ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView,
        ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView,
        IWithDataPointStyleOption, IWithSelectedStyleOption, IWithContains, IWithUnselectedStyleOption
    {
        IPlotDefinition _getPlotDefinition();
        IPlotView _getPlotView();
        IDataLabelOption _getTextOption();
        IPlotConfigTooltipOption _getTooltipOption();

        void _layout(IRender render, IRenderContext context);
        
        /// <summary>
        /// The legend filtered state has its own getter and setter, separate from the _isFiltered
        /// query.
        /// </summary>
        bool _getLegendFiltered();
        void _setLegendFiltered(bool value);
        bool _isFiltered();

        bool _floated { get; set; }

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
        /// The optional instance parameter is null when the caller leaves it out.
        /// </summary>
        IDataLabelView _dataLabelView(IDataLabelView instance = null);

        IDataPointStyleOption _internalStyle();
        ISelectionStyleOption _internalSelectedStyle();
        ISelectionStyleOption _internalUnselectedStyle();
        
        ITooltipContent _tooltipContent();

        /// <summary>
        /// Finds the tooltip model related to the x and y coordinates.
        /// </summary>
        IShowTooltipModel queryRelatedTooltipViewModel(double x, double y);
        
        IPointLayoutListView _pointLayoutListView();
        
        IShape _shape();

        IDataLabelView _createDataLabelView(IPlotConfigTextOption option);

        double _getStyleSymbolSize();

        string _getStyleSymbolShape();

        IColor _getPointColor();

        List<string> _toLines(string str);

        IStyle _calculateStyle(IRenderContext context);

        Dictionary<string, DataValueType> getItem1();

        /// <summary>
        /// The new keyword makes these members hide same-named members inherited from the base
        /// interfaces.
        /// </summary>
        new IDataPointStyleOption style { get; }
        new ISelectionStyleOption selectedStyle { get; }
        new ISelectionStyleOption unselectedStyle { get; }

        string additionalKind { get; set; }

        bool _isEmptyModel();

        /// <summary>
        /// Unlike IPointData._getAggregateValue, the aggregate argument here is nullable.
        /// </summary>
        DataValueType _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Aggregate? aggregate);

        IDataSlices _getDataSlices();

        double _getDataIndex();
    }
}
