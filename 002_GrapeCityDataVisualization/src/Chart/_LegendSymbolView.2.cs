/*
 * Measures, hit-tests and draws the small marker shown beside a legend entry, as a rectangular
 * layout view owned by a legend item view. The constructor fills in default color and style
 * builders when none are given, then configure reads the shape and size from the owner's data
 * model. It also merges selected and unselected styles from the chart-wide options and then the
 * plot options, builds the point and text styles, and finally calls the _applyOther hook. Sizing
 * either scales a size weight by the item's size or falls back to the height of measured text.
 * Rendering resolves a symbol definition from the style shape, the item shape and the first point
 * view's default shape, and draws it in a square centered inside the layout rectangle.
 */
using GrapeCity.DataVisualization.Options;

using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendSymbolView : _RectangleLayoutView<ILegendItemView>, ILegendSymbolView
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards, because a null argument is
        /// replaced by the default builder.
        /// </summary>
        public ILegendSymbolColorBuilder _colorBuilder { get; private set; }
        public _LegendSymbolView(ILegendItemView owner, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null)
            : base(owner)
        {
            // Both builders are filled in before configure runs, so later code such as _render can
            // call _styleBuilder without a null check.
            _colorBuilder = colorBuilder ?? _DefaultLegendSymbolColorBuilder._defaultLegendSymbolColorBuilder();
            _styleBuilder = styleBuilder ?? _DefaultLegendSymbolStyleBuilder._defaultLegendSymbolStyleBuilder();
            // configure calls the virtual _applyOther, so an override in a derived class runs
            // before that class's own constructor body.
            configure(owner);
        }

        public ElementType type => ElementType.LegendItemSymbol;
        public IViewModel parent => _legendItemView();
        /// <summary>
        /// Each read builds a new one-item list holding a rectangle shape centered on the current
        /// layout rectangle, with its width and height.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                var rect = this._getRectangle();
                var shape = new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, 0);
                return new List<IShape>() { shape };

            }
        }

        /// <summary>
        /// Only elements on the current z-level can be hit; any other level returns null straight
        /// away without consulting the base class.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            IHitTestResult result = null;
            var rect = this._getRectangle();
            if (rect != null)
            {
                if (rect.contains(point))
                {
                    result = new HitTestResult(point, this, this, ElementType.LegendItemSymbol, null);
                    if (prediction != null)
                    {
                        // A result rejected by the prediction returns null directly and does not
                        // fall through to the base hit test.
                        if (!prediction.predicate(result))
                        {
                            return null;
                        }
                    }

                    return result;
                }
            }

            // Reached only when the rectangle is null or does not contain the point.
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Both interface names resolve to this same object; any other name is left to the base
            // class.
            if (name == "IShapeModel" || name == "ILegendItemSymbolModel")
            {
                return this;
            }
            return base.queryInterface(name);
        }

        protected readonly ILegendSymbolStyleBuilder _styleBuilder;
        protected string _shape;
        protected double? _size;
        private IDataPointStyleOption _dataPointStyleOption;
        private ISelectionStyleOption _selectedStyle;
        private ISelectionStyleOption _unselectedStyle;
        private ITextStyleOption _textStyle;

        /// <summary>
        /// _calculateSymbolSize uses this to choose between size-based and text-based measuring;
        /// derived views can turn it off.
        /// </summary>
        public virtual bool _showSymbol()
        {
            return true;
        }
        public ILegendItemView _legendItemView()
        {
            return this._owner;
        }

        protected IPlotDefinition _getPlotDefinition()
        {
            // Follows the owner's data model to its itemized legend model's definition and then to
            // that definition's plot definition.
            return this._legendItemView()._data._getIItemizedLegendDataModel()._getDefinition()._getPlotDefinition();
        }

        protected bool _hasSelectionInPlotArea()
        {
            return this._owner._getLegendView()._getPlotAreaView()._hasSelection();
        }

        private void configure(ILegendItemView owner)
        {
            _DataPointSelectionStyleOptionModel highlightStyle;
            _DataPointSelectionStyleOptionModel itemUnselectedStyle;
            this._shape = owner._data._shape;
            this._size = owner._data._size;
            highlightStyle = _DataPointSelectionStyleOptionModel._buildEmptySelectionStyleOption();
            // The chart-wide selected style is merged first and the plot's selected style second,
            // into a fresh empty option.
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(highlightStyle, owner._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().selectedStyle);
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(highlightStyle, this._getPlotDefinition()._plotConfigOption.selectedStyle);
            this._setSelectedStyle(highlightStyle);
            itemUnselectedStyle = _DataPointSelectionStyleOptionModel._buildEmptySelectionStyleOption();
            // The unselected style is built the same way and in the same order as the selected
            // style.
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(itemUnselectedStyle, owner._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().unselectedStyle);
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(itemUnselectedStyle, this._getPlotDefinition()._plotConfigOption.unselectedStyle);
            this._setUnselectedStyle(itemUnselectedStyle);
            this._setDataPointStyleOption(_getPointStyle());
            this._textStyle = this._getDataLabelTextStyle();
            // Runs last, so an override can rely on every style field already being set.
            this._applyOther();
        }

        /// <summary>
        /// With a size on the model and the symbol shown, size comes from _measureSymbolSize.
        /// Otherwise it comes from the text "normal": the smaller of its measured width and height,
        /// times 0.8, gives the height, and the width is twice that capped at 60. For example, text
        /// measuring 40 by 16 gives length 16, height 12.8 and width 25.6. A zero or negative
        /// measurement keeps the 60 by 60 fallback.
        /// </summary>
        public virtual ISize _calculateSymbolSize(IRender render)
        {
            ILegendItemDataModel model = this._legendItemView()._data;
            if (model._size != null && this._showSymbol())
            {
                return this._measureSymbolSize(render, (double)model._size);
            }
            var textSize = render.measureSingleLineString("normal");
            var length = TypeScript.Math.min(textSize.width, textSize.height);
            var squareSize = DrawingFactory.buildSize(length, length);
            double height = 60;
            double width = 60;
            if (squareSize.height > 0)
            {
                height = squareSize.height * 0.8;
                width = TypeScript.Math.min(2 * height, width);
            }
            return DrawingFactory.buildSize(width, height);
        }
        /// <summary>
        /// The weight starts at 15 and is replaced first by the plot style's symbolSize and then by
        /// the related point views' symbolSize, so the point views' value wins when both are set.
        /// The height is size times weight, and the width is twice that, capped at 60, while the
        /// height has no cap. For example, size 1 at weight 15 gives 30 by 15, and size 3 gives 60
        /// by 45.
        /// </summary>
        protected virtual ISize _measureSymbolSize(IRender render, double size)
        {
            double sizeWeight = 15;
            var pointStyle = _getPointStyle();
            if (pointStyle != null)
            {
                if (pointStyle.symbolSize != null)
                {
                    sizeWeight = (double)pointStyle.symbolSize;
                }
            }
            var definitionPointStyle = _LegendUtility._getRelatedPointViewsStyle(this._legendItemView()._getSymbolView());
            if (definitionPointStyle != null)
            {
                if (definitionPointStyle.symbolSize != null)
                {
                    sizeWeight = (double)definitionPointStyle.symbolSize;
                }
            }

            var symbolSize = size * sizeWeight;
            return DrawingFactory.buildSize(TypeScript.Math.min(symbolSize * 2, 60), symbolSize);
        }

        public IDataPointStyleOption _getDataPointStyleOption()
        {
            return _dataPointStyleOption;
        }
        private void _setDataPointStyleOption(IDataPointStyleOption value)
        {
            _dataPointStyleOption = value;
        }

        public ISelectionStyleOption _getSelectedStyle()
        {
            return _selectedStyle;
        }

        private void _setSelectedStyle(ISelectionStyleOption value)
        {
            _selectedStyle = value;
        }

        public ISelectionStyleOption _getUnselectedStyle()
        {
            return _unselectedStyle;
        }

        private void _setUnselectedStyle(ISelectionStyleOption value)
        {
            _unselectedStyle = value;
        }

        public ITextStyleOption _getTextStyle()
        {
            return _textStyle;
        }

        protected virtual void _applyOther()
        {
        }

        private IDataPointStyleOption _getPointStyle()
        {
            // Starts from an empty option so that a missing plot definition still yields a
            // non-null style.
            var targetStyle = _DataPointStyleOptionModel._buildEmptyDataPointStyleOption();
            IDataPointStyleOption plotStyle = null;
            if (_getPlotDefinition() != null)
            {
                plotStyle = _getPlotDefinition()._plotConfigOption.style;
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(targetStyle, plotStyle);
            }
            return targetStyle;
        }

        /// <summary>
        /// Layers text styles from the plot's chart-wide option, then the plot area option, then
        /// the first data label definition whose scope is all or point. The break means only that
        /// first matching label is merged.
        /// </summary>
        private ITextStyleOption _getDataLabelTextStyle()
        {
            _TextStyleOption textStyle = null;
            IPlotDefinition plotDefinition = null;
            textStyle = new _TextStyleOption(null, null);
            plotDefinition = this._getPlotDefinition();
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._getDvConfigOption().textStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, _legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption.textStyle);
            foreach (var dataLabelDefinition in plotDefinition._dataLabelDefinitions())
            {
                string scope = dataLabelDefinition._getDataLabelOption().scope;
                if (scope != null && (scope == DataLabelScope.all || scope == DataLabelScope.point))
                {
                    _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, dataLabelDefinition._getDataLabelOption().textStyle);
                    break;
                }
            }
            return textStyle;
        }
        public override void _render(IRender render, IRenderContext context)
        {
            var rect = this._getRectangle();
            // The style builder receives this view and the render context; when no symbol
            // definition resolves, nothing is drawn.
            var style = this._styleBuilder._buildLegendSymbolStyle(this, context, true);
            ISymbolDefinition symbolDefinition;
            if ((symbolDefinition = this._getSymbolDefinition()) != null)
            {
                var drawRect = this._getSymbolRectangle(rect);
                // The symbol is drawn in the centered square from _getSymbolRectangle rather than
                // in the full layout rectangle.
                var symbol = symbolDefinition.createSymbol(drawRect, style, null, null);
                if (symbol != null)
                {
                    symbol.render(render, context);
                }

                return;
            }
        }

        /// <summary>
        /// Returns null when there is no data point style or it sets no symbolShape.
        /// </summary>
        protected string _getStyleSymbolShape()
        {
            if (_getDataPointStyleOption() != null && _getDataPointStyleOption().symbolShape != null)
            {
                return _getDataPointStyleOption().symbolShape;
            }
            return null;
        }

        /// <summary>
        /// Looks for the plot view whose definition is the same reference as the given one and asks
        /// only its first point view for a default shape. That point view must be a symbol view, or
        /// a graphics shape view whose shape is a symbol graphics shape. If it is neither, the
        /// search moves on to later plot views, and the result is Shape.none when nothing matches.
        /// </summary>
        protected string _getDefaultShape(IPlotDefinition plotDefinition)
        {
            foreach (var plotView in this._legendItemView()._getLegendView()._getPlotAreaView()._getPlotViews())
            {
                if (plotView._getDefinition() == plotDefinition)
                {
                    var pointViews = plotView._getPointViews();
                    if (pointViews != null && pointViews.Count > 0)
                    {
                        var pointView = pointViews[0];
                        if (pointView is ISymbolView)
                        {
                            var symbolView = pointView as ISymbolView;
                            return symbolView._getDefaultShape();
                        }
                        else if (pointView is IGraphicsShapeView)
                        {
                            var graphicsShapeView = pointView as IGraphicsShapeView;
                            var graphicsShape = graphicsShapeView._getGraphicsShape();
                            if (graphicsShape is ISymbolGraphicsShape)
                            {
                                var symbolGraphicsShape = graphicsShape as ISymbolGraphicsShape;
                                return symbolGraphicsShape._getDefaultShape();
                            }
                        }
                    }
                }
            }
            return DataPointViewValueInterface.Shape.none;
        }

        /// <summary>
        /// Returns a square whose side is the smaller dimension, centered along the longer one. For
        /// example, a rectangle 40 wide and 10 high at left 0 gives a 10 by 10 square at left 15.
        /// </summary>
        protected IRectangle _getSymbolRectangle(IRectangle rectangle)
        {
            var drawRect = rectangle.clone();
            var width = rectangle.width < rectangle.height ? rectangle.width : rectangle.height;
            if (rectangle.width > rectangle.height)
            {
                drawRect.left = rectangle.left + (rectangle.width - rectangle.height) / 2;
            }
            else if (rectangle.height > rectangle.width)
            {
                drawRect.top = rectangle.top + (rectangle.height - rectangle.width) / 2;
            }

            drawRect.height = width;
            drawRect.width = width;
            return drawRect;
        }

        protected ISymbolDefinition _getSymbolDefinition()
        {
            var legendItemDataModel = this._legendItemView()._data;
            DataValueType value = null;
            // A data value is passed only for shape-type legends whose item model carries a value;
            // in every other case it stays null.
            if (_LegendUtility._isType(legendItemDataModel._getIItemizedLegendDataModel(), LegendType.Shape))
            {
                if (legendItemDataModel is IValueLegendItemDataModel)
                {
                    value = ((IValueLegendItemDataModel)legendItemDataModel).value;
                }
            }

            var shape = _getStyleSymbolShape();
            var defaultShape = _getDefaultShape(_getPlotDefinition());
            var itemShape = this._shape;
            // The style shape, the item's own shape and the plot's default shape are all handed to
            // the default policy along with the plot's symbol definition providers, and the policy
            // picks the result.
            return SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinition(_getPlotDefinition()._getSymbolDefinitionProviderList(), value, shape, itemShape, defaultShape);
        }
    }
}
