/*
 * Resolves the styles a legend symbol uses, works out its size and draws it. At construction,
 * _buildStyle copies shape and size from the owning legend item's data and merges the series style
 * into a fresh data-point style. It then builds a text style from the plot area, the plot config
 * and the first matching data label, and merges the selected and unselected styles from the plot
 * config and then the plot-area config. Sizing either scales the item's own size by a symbol-size
 * factor or measures a default shape string. Rendering fits a centred square inside the view
 * rectangle and asks the symbol-definition policy for a symbol to draw there.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using drawing = GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _LegendSymbolView
    {
        #region option
        /// <summary>
        /// Built from the series style in _buildStyle; the three fields below are also filled
        /// there, during construction.
        /// </summary>
        private IDataPointStyleOption? _dataPointStyleOption;
        private ISelectionStyleOption _selectedStyle;
        private ISelectionStyleOption _unselectedStyle;
        private ITextStyleOption _textStyle;
        public IDataPointStyleOption? _getDataPointStyleOption()
        {
            return this._dataPointStyleOption;
        }
        private void _setDataPointStyleOption(IDataPointStyleOption? v)
        {
            this._dataPointStyleOption = v;
        }
        public ISelectionStyleOption _getSelectedStyle()
        {
            return this._selectedStyle;
        }
        private void _setSelectedStyle(ISelectionStyleOption value)
        {
            this._selectedStyle = value;
        }

        public ISelectionStyleOption _getUnselectedStyle()
        {
            return this._unselectedStyle;
        }

        private void _setUnselectedStyle(ISelectionStyleOption value)
        {
            this._unselectedStyle = value;
        }
        public ITextStyleOption? _getTextStyle()
        {
            return this._textStyle;
        }
        /// <summary>
        /// Empty hook, called last in _buildStyle so an override can read every style built before
        /// it.
        /// </summary>
        protected virtual void _applyOther()
        { 
        }
        /// <summary>
        /// Shape and data-point style are set before size and text style. Each selection style
        /// starts empty and has the plot-level option merged into it first, then the plot-area
        /// config option.
        /// </summary>
        private void _buildStyle(ILegendItemView owner)
        {
            this._shape = owner._data._shape;
            _setDataPointStyleOption(this._buildDataPointStyle());
            this._size = owner._data._size;
            var textStyle = this._buildTextStyle();
            var selectedStyle = _DataPointSelectionStyleOptionModel._buildEmptySelectionStyleOption();
            var unselectedStyle = _DataPointSelectionStyleOptionModel._buildEmptySelectionStyleOption();
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(selectedStyle, this._getPlotDefinition()._plotConfigOption.selectedStyle);
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(unselectedStyle, this._getPlotDefinition()._plotConfigOption.unselectedStyle);
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(selectedStyle, owner._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().selectedStyle);
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(unselectedStyle, owner._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().unselectedStyle);
            this._textStyle = textStyle;
            _setSelectedStyle(selectedStyle);
            _setUnselectedStyle(unselectedStyle);
            this._applyOther();
        }
        #endregion
        /// <summary>
        /// With an item size and a shown symbol, sizing is delegated to _measureSymbolSize.
        /// Otherwise the default shape string is measured and the larger side is taken as a square.
        /// For example, a 10x12 measurement gives a height of 12 times
        /// MAX_SYMBOL_WIDTH_TO_LEGEND_HEIGHT and a width of twice that. A zero measured height
        /// yields 0x0.
        /// </summary>
        public virtual ISize _calculateSymbolSize(IRender render)
        {
            var itemDataModel = this._legendItemView()._data;
            if (itemDataModel._size != null && this._showSymbol())
            {
                return this._measureSymbolSize(render, (double)itemDataModel._size);
            }
            var textSize = render.measureSingleLineString(_Constants.DEFAULT_SYMBOL_SHAPE);
            var width = 0d;
            var height = 0d;
            var size = System.Math.Max(textSize.width, textSize.height);
            ISize symbolSize = DrawingFactory.buildSize(size, size);
            if (symbolSize.height > 0)
            {
                height = symbolSize.height * _LegendView.MAX_SYMBOL_WIDTH_TO_LEGEND_HEIGHT;
                // width is still 0 here, so this yields 2 * height for any non-negative height.
                width = System.Math.Max(2 * height, width);
            }
            return DrawingFactory.buildSize(width, height);
        }
        /// <summary>
        /// The factor starts at 1.25. It is replaced by the series style's symbolSize, then by the
        /// related point views' symbolSize, so the last one present wins. For example, size 8 with
        /// no overrides gives a height of 10, and the width is that height times
        /// DEFAULT_SYMBOL_WIDTH_TO_HEIGHT, floored at 0.
        /// </summary>
        protected virtual ISize _measureSymbolSize(IRender render, double size)
        {
            var symbolHeight = 1.25d;
            var plotOption = this._buildDataPointStyle();
            if (plotOption != null && plotOption.symbolSize != null)
            {
                symbolHeight = (double)plotOption.symbolSize;
            }

            var pointStyle = _LegendUtility._getRelatedPointViewsStyle(this._legendItemView()._getSymbolView());
            if (pointStyle != null && pointStyle.symbolSize != null)
            {
                symbolHeight = (double)pointStyle.symbolSize;
            }

            var height = size * symbolHeight;
            var rectangleHeight = height * _LegendView.DEFAULT_SYMBOL_WIDTH_TO_HEIGHT;
            var width = System.Math.Max(rectangleHeight, 0d);

            return DrawingFactory.buildSize(width, height);
        }
        /// <summary>
        /// Returns a new empty option with the series config style merged in. If no plot definition
        /// is found, the option stays empty.
        /// </summary>
        private IDataPointStyleOption _buildDataPointStyle()
        {
            var style = _DataPointStyleOptionModel._buildEmptyDataPointStyleOption();
            IDataPointStyleOption? dataPointStyle = null;
            var seriesDef = this._getPlotDefinition();
            if (seriesDef != null)
            {
                dataPointStyle = seriesDef._plotConfigOption.style;
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(style, dataPointStyle);
            }
            return style;
        }

        /// <summary>
        /// Text style layers are merged in this order: plot-area text style, the plot's config text
        /// style, then the text style of one data label.
        /// </summary>
        private ITextStyleOption _buildTextStyle()
        {
            var textStyle = new _TextStyleOption();

            var plotDef = _getPlotDefinition();

            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, this._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption.textStyle);

            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDef._getDvConfigOption().textStyle);

            // Only the first data label whose scope is unset, "point" or "legend" contributes;
            // labels with other scopes are skipped, and the loop stops at the first match.
            foreach (var dataLabelDef in plotDef._dataLabelDefinitions())
            {
                var scope = dataLabelDef._getDataLabelOption().scope;
                if (scope != null && scope != "point" && scope != "legend")
                    continue;
                _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, dataLabelDef._getDataLabelOption().textStyle);
                break;
            }
            return textStyle;
        }
        #region render
        /// <summary>
        /// The style builder is told whether the symbol is shown. Nothing is drawn when no symbol
        /// definition is resolved or when createSymbol returns null.
        /// </summary>
        public override void _render(IRender render, IRenderContext context)
        {
            var rect = this._getRectangle();
            var style = this._styleBuilder._buildLegendSymbolStyle(this, context, this._showSymbol());
            var symbolDefinition = _getSymbolDefinition();
            if (symbolDefinition != null)
            {
                var symbolRect = this._getSymbolRectangle(rect);
                var symbol = symbolDefinition.createSymbol(symbolRect, style, null, null);
                if (symbol != null)
                {
                    symbol.render(render, context);
                }
            }
        }

        /// <summary>
        /// Null when there is no data-point style or it sets no symbolShape.
        /// </summary>
        protected string? _getStyleSymbolShape()
        {
            var option = _getDataPointStyleOption();
            if (option != null && option.symbolShape != null)
            {
                return option.symbolShape;
            }
            return null;
        }
        /// <summary>
        /// Finds the plot view whose definition is the given one and looks only at its first point
        /// view. If that view is a graphics shape view holding a symbol graphics shape, the shape's
        /// default is returned. Otherwise the search goes on, ending with DEFAULT_SYMBOL.
        /// </summary>
        protected string _getDefaultShape(IPlotDefinition plotDefinition)
        {
            List<IPointView>? pointViews;
            foreach (var plotView in this._legendItemView()._getLegendView()._getPlotAreaView()._getPlotViews())
            {
                if (plotView._getPlotDefinition() == plotDefinition)
                {
                    pointViews = plotView._getPointViews();
                    if (pointViews != null && pointViews.Count > 0)
                    {
                        var pointView = pointViews.get(0);
                        if (pointView is IGraphicsShapeView)
                        {
                            var shape = (pointView as IGraphicsShapeView)._getGraphicsShape();
                            if (shape is ISymbolGraphicsShape)
                            {
                                return (shape as ISymbolGraphicsShape)._getDefaultShape();
                            }
                        }
                    }

                }
            }
            return _Constants.DEFAULT_SYMBOL;
        }
        /// <summary>
        /// Returns a square, with the shorter side as its edge, centred along the longer axis. For
        /// example, left 0 with 20x10 gives left 5 with 10x10.
        /// </summary>
        protected IRectangle _getSymbolRectangle(IRectangle rectangle)
        {
            var symbolSize = rectangle.width < rectangle.height ? rectangle.width : rectangle.height;
            IRectangle r = rectangle.clone();
            if (rectangle.width > rectangle.height)
            {
                r.left = rectangle.left + (rectangle.width - rectangle.height) / 2;
            }
            else if (rectangle.height > rectangle.width)
            {
                r.top = rectangle.top + (rectangle.height - rectangle.width) / 2;
            }
            r.height = symbolSize;
            r.width = symbolSize;
            return r;
        }
        /// <summary>
        /// A data value is passed only for FromValues legends whose item model carries one. The
        /// style shape, the item's own shape and the plot's default shape all go to the policy,
        /// which decides precedence among them and the provider list.
        /// </summary>
        protected ISymbolDefinition? _getSymbolDefinition()
        {
            var legendItemDataModel = this._legendItemView()._data;
            var value = default(DataValueType?);
            if (_LegendUtility._isType(legendItemDataModel._getIItemizedLegendDataModel(), LegendType.FromValues))
            {
                if (legendItemDataModel is IValueLegendItemDataModel)
                {
                    value = (legendItemDataModel as IValueLegendItemDataModel)!.value;
                }
            }

            var styleSymbolShape = this._getStyleSymbolShape();
            var defaultShape = this._getDefaultShape(this._getPlotDefinition()!);
            var shape = this._shape;

            return _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinition(this._getPlotDefinition()!._getSymbolDefinitionProviderList(), value, styleSymbolShape, shape, defaultShape);
        }

        #endregion

    }
}
