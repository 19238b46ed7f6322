/*
 * Represents a legend item's symbol as a rectangular layout view owned by an ILegendItemView. The
 * constructor falls back to default colour and style builders and then builds all styles at once,
 * so the owner's data and plot definition must already be reachable. The view reports itself as a
 * view model with one rectangle shape, answers hit tests and interface queries for itself, and
 * reaches its plot definition through the owner's legend data.
 */
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _LegendSymbolView : _RectangleLayoutView<ILegendItemView>, ILegendSymbolView
    {
        protected readonly ILegendSymbolStyleBuilder _styleBuilder;
        public ILegendSymbolColorBuilder _colorBuilder { get; private set; }
        protected string? _shape;
        protected double? _size;
        /// <summary>
        /// _buildStyle runs from this base constructor, so overrides of _applyOther or _showSymbol
        /// it calls execute before any subclass constructor body.
        /// </summary>
        public _LegendSymbolView(ILegendItemView owner, ILegendSymbolColorBuilder? colorBuilder = null, ILegendSymbolStyleBuilder? styleBuilder = null)
            : base(owner)
        {
            this._colorBuilder = colorBuilder ?? _DefaultLegendSymbolColorBuilder._defaultLegendSymbolColorBuilder();
            this._styleBuilder = styleBuilder ?? _DefaultLegendSymbolStyleBuilder._defaultLegendSymbolStyleBuilder();

            this._buildStyle(owner);
        }
        protected bool _hasSelectionInPlotArea()
        {
            return this._owner._getLegendView()._getPlotAreaView()._hasSelection();
        }
        public ElementType type => ElementType.LegendItemSymbol;
        public IViewModel parent => _ViewUtility._findViewModel(this._owner);
        /// <summary>
        /// A new list is built on every read, holding one rectangle centred on the view's current
        /// rectangle.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                var rectangle = this._getRectangle();
                var shape = new _RectangleShape(rectangle.center.x, rectangle.center.y, rectangle.width, rectangle.height, 0);
                return new List<IShape> { shape };
            }
        }
        /// <summary>
        /// Another z-level returns null at once. A point inside the rectangle yields this view as
        /// the result, but a prediction that rejects it returns null instead of falling through to
        /// the base. Points outside the rectangle are deferred to the base.
        /// </summary>
        public override IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            //不处理当前zLevel
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            IHitTestResult? result = null;

            var rect = this._getRectangle();
            if (rect != null)
            {
                //检测是否在symbolView内
                if (rect.contains(point))
                {
                    result = new HitTestResult(point, this, this, ElementType.LegendItemSymbol, null);
                    if (prediction != null)
                    {
                        if (prediction != null && !prediction.predicate(result))
                            return null;
                    }
                    return result;
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }
        public override IQueryInterface? queryInterface(string name)
        {
            // These four names return this view; any other name is resolved by the base.
            if (name == "legendSymbolView" || name == "legendItemSymbolModel" || name == "symbolModel" || name == "layoutView")
                return this;
            return base.queryInterface(name);
        }
        /// <summary>
        /// Always true here. Subclasses that override it change both sizing and the style builder's
        /// input.
        /// </summary>
        public virtual bool _showSymbol()
        {
            return true;
        }
        public ILegendItemView _legendItemView()
        {
            return this._owner;
        }
        /// <summary>
        /// Walks owner data, then the itemized legend model, then its definition, to reach the plot
        /// definition.
        /// </summary>
        protected IPlotDefinition _getPlotDefinition()
        {
            return this._legendItemView()._data._getIItemizedLegendDataModel()._getDefinition()._getPlotDefinition();
        }
    }
}
