/*
 * Draws a pictorial bar by filling a cartesian bar point's rectangle with a named symbol, either
 * as one symbol or as a repeated row or column of them. _render checks the view type and looks the
 * symbol up by shape name in the plot's symbol definitions. It then draws a group whose region is
 * the bar rectangle, where _renderSingleSymbol or _renderRepeatSymbol places the symbols. Both
 * size each symbol with _calculateSymbolWidth and _calculateSymbolHeight and turn it with
 * _calculateRotate. The constructor reads the options into readonly fields, so one renderer draws
 * every bar the same way.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    public class _PictorialBarCartesianPointViewRender : IViewRender
    {
        readonly string _symbolShape;
        /// <summary>
        /// Up to two size values: the first sets the width and the second the height. With a single
        /// entry, that entry sets both.
        /// </summary>
        readonly List<Options.IValueOption> _symbolSize;
        readonly bool _symbolRepeat;
        /// <summary>
        /// Gap between repeated symbols; null counts as 0.
        /// </summary>
        readonly double? _symbolMargin;
        /// <summary>
        /// Base rotation before the reversed-axis adjustment; null counts as 0.
        /// </summary>
        readonly double? _symbolRotate;

        public _PictorialBarCartesianPointViewRender(Options.IPictorialBarPluginArgumentsOption option)
        {
            // A null option leaves the shape, size, margin and rotation null and repeat off. Such
            // a renderer looks up a null shape name and draws at most one symbol per bar.
            if (option != null)
            {
                this._symbolShape = option.symbolShape;
                this._symbolSize = option.symbolSize;
                this._symbolRepeat = option.symbolRepeat;
                this._symbolMargin = option.symbolMargin;
                this._symbolRotate = option.symbolRotate;
            }
            else
            {
                this._symbolShape = null;
                this._symbolSize = null;
                this._symbolRepeat = false;
                this._symbolMargin = null;
                this._symbolRotate = null;
            }
        }

        public void _render(IView view, IRender render, IRenderContext context)
        {
            // Views of other kinds are skipped without drawing. The second check below narrows
            // this to bar views, which provide the bar rectangle.
            if (!(view is IPointView))
                return;

            string symbolShape = this._symbolShape;
            bool symbolRepeat = this._symbolRepeat;

            if (!(view is IBarXyCartesianPointView))
                return;

            IBarXyCartesianPointView pv = view as IBarXyCartesianPointView;
            ICartesianPlotView plotView = pv._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView();
            var symbolDefinitions = plotView._getCartesianPlotDefinition()._getSymbolDefinitionProviderList();
            ISymbolDefinition symbolDefinition = SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy()
                .getSymbolDefinitionWithName(symbolDefinitions, symbolShape);
            // A shape name with no matching definition draws nothing.
            if (symbolDefinition == null)
                return;
            IRectangle rect = pv._getBarRectangle();
            bool swap = plotView._isSwapedAxes();
            bool reversed = pv._reversed();
            bool positive = pv._isPositive();

            var region = RegionBuilder.defaultRegionBuilder
                .buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            render.drawGroup(null, region, null,
                (aRender) =>
                {
                    if (symbolRepeat)
                    {
                        this._renderRepeatSymbol(aRender, context, symbolDefinition, rect, swap, reversed, positive);
                    }
                    else
                    {
                        this._renderSingleSymbol(aRender, context, symbolDefinition, rect, swap, reversed, positive);
                    }
                }
            );
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == PluginName.viewRenderPlugin)
                return this;

            return null;
        }

        /// <summary>
        /// Lays symbols one after another along the bar's length: horizontally with swapped axes,
        /// vertically otherwise. The count is the bar length divided by the symbol size, rounded
        /// up, so the last symbol may reach past the bar's end. The margin spaces the symbols but
        /// does not change the count. Example: height 100, symbol height 30 and margin 5 give 4
        /// symbols starting at offsets 0, 35, 70 and 105 from the starting edge.
        /// </summary>
        void _renderRepeatSymbol(IRender render, IRenderContext context, ISymbolDefinition symbolDefinition,
            IRectangle rect, bool swap, bool reversed, bool positive)
        {
            double vRotate = this._calculateRotate(this._symbolRotate, swap, reversed);
            double symbolWidth = this._calculateSymbolWidth(this._symbolSize, rect, swap, this._symbolRepeat);
            double symbolHeight = this._calculateSymbolHeight(this._symbolSize, rect, swap, this._symbolRepeat);
            double margin = 0;
            if (this._symbolMargin != null)
            {
                margin = this._symbolMargin.Value;
            }

            // Sizes below 1 draw nothing. This also keeps a zero size from making the division
            // below infinite.
            if (symbolWidth < 1 || symbolHeight < 1)
                return;

            if (swap)
            {
                double rowCount = Math.ceil(rect.width / symbolWidth);
                for (int row = 0; row < rowCount; row++)//行
                {
                    double top = rect.center.y - symbolHeight / 2;
                    double left;
                    // Equal reversed and positive flags start at the right edge and move left;
                    // otherwise symbols start at the left edge and move right.
                    if (reversed == positive)
                    {
                        left = (rect.right - (row + 1) * symbolWidth - row * margin);
                    }
                    else
                    {
                        left = (rect.left + row * symbolWidth + row * margin);
                    }
                    IRectangle symbolRect = DrawingFactory.buildRectangle(left, top, symbolWidth, symbolHeight);
                    var symbol = symbolDefinition.createSymbol(symbolRect, render, vRotate, SymbolLayout.Bounds);
                    if (symbol != null)
                    {
                        symbol.render(render, context);
                    }
                }
            }
            else
            {
                double columnCount = Math.ceil(rect.height / symbolHeight);
                for (int column = 0; column < columnCount; column++)//列
                {
                    double left = rect.center.x - symbolWidth / 2;
                    double top;
                    // The test is the inverse of the swapped case. Differing flags start at the
                    // bottom and stack upward, while equal flags start at the top and go down.
                    if (reversed != positive)
                    {
                        top = (rect.bottom - (column + 1) * symbolHeight - column * margin); ;
                    }
                    else
                    {
                        top = (rect.top + column * symbolHeight + column * margin);
                    }
                    IRectangle symbolRect = DrawingFactory.buildRectangle(left, top, symbolWidth, symbolHeight);
                    ISymbol symbol = symbolDefinition.createSymbol(symbolRect, render, vRotate, SymbolLayout.Bounds);
                    if (symbol != null)
                    {
                        symbol.render(render, context);
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the base dimension and applies the first size entry. A percentage multiplies
        /// the base, so 0.5 on a base of 40 gives 20. A number replaces the base, and any other
        /// type keeps it. Negative results become 0, and a null list, an empty list or a null entry
        /// keeps the base.
        /// </summary>
        double _calculateSymbolWidth(List<Options.IValueOption> symbolSize, IRectangle rect, bool swap, bool repeat)
        {
            var aa = this._getRectangleWidthOrHight(rect, swap, repeat);
            var width = aa;
            if (symbolSize != null && symbolSize.Count > 0)
            {
                var widthOption = symbolSize[0];
                if (widthOption != null)
                {
                    var valueType = widthOption.type;
                    if (valueType == Options.ValueOptionType.percentage)
                    {
                        width = width * widthOption.value;
                    }
                    else if (valueType == Options.ValueOptionType.number)
                    {
                        width = widthOption.value;
                    }
                    else
                    {
                        width = aa;
                    }

                    if (width < 0)
                    {
                        width = 0;
                    }
                }
            }

            return width;
        }

        /// <summary>
        /// Follows the same rules as the width, but reads the second entry, or the first when the
        /// list has just one entry, and uses its own base dimension.
        /// </summary>
        double _calculateSymbolHeight(List<Options.IValueOption> symbolSize, IRectangle rect, bool swap, bool repeat)
        {
            var bb = this._getRectangleSymbolWidthOrHight(rect, swap, repeat);
            var height = bb;
            if (symbolSize != null && symbolSize.Count > 0)
            {
                Options.IValueOption heightOption;
                if (symbolSize.Count == 1)
                {
                    heightOption = symbolSize[0];
                }
                else
                {
                    heightOption = symbolSize[1];
                }
                if (heightOption != null)
                {
                    Options.ValueOptionType valueType = heightOption.type;
                    if (valueType == Options.ValueOptionType.percentage)
                    {
                        height = height * heightOption.value;
                    }
                    else if (valueType == Options.ValueOptionType.number)
                    {
                        height = heightOption.value;
                    }
                    else
                    {
                        height = bb;
                    }

                    if (height < 0)
                    {
                        height = 0;
                    }
                }
            }

            return height;
        }

        /// <summary>
        /// Base for the width. In repeat mode it is the bar's thickness: its width when upright and
        /// its height when swapped. For a single symbol it is the bar's width.
        /// </summary>
        double _getRectangleWidthOrHight(IRectangle rect, bool swap, bool repeat)
        {
            if (repeat)
            {
                if (!swap)
                {
                    return rect.width;
                }
                else
                {
                    return rect.height;
                }
            }
            else
            {
                return rect.width;
            }
        }

        /// <summary>
        /// Base for the height. In repeat mode it is the same thickness as the width base, so an
        /// unsized repeated symbol is a square as thick as the bar. For a single symbol it is the
        /// bar's height.
        /// </summary>
        double _getRectangleSymbolWidthOrHight(IRectangle rect, bool swap, bool repeat)
        {
            if (repeat)
            {
                if (!swap)
                {
                    return rect.width;
                }
                else
                {
                    return rect.height;
                }
            }
            else
            {
                return rect.height;
            }
        }

        /// <summary>
        /// Places one symbol. With swapped axes it sits at the bar's left edge, centered
        /// vertically; otherwise it is centered horizontally and rests on the bar's bottom edge.
        /// Without size options it takes the full bar width and height.
        /// </summary>
        void _renderSingleSymbol(IRender render, IRenderContext context, ISymbolDefinition symbolDefinition,
            IRectangle rect, bool swap, bool reversed, bool positive)
        {
            double vRotate = this._calculateRotate(this._symbolRotate, swap, reversed);

            double symbolWidth = this._calculateSymbolWidth(this._symbolSize, rect, swap, this._symbolRepeat);
            double symbolHeight = this._calculateSymbolHeight(this._symbolSize, rect, swap, this._symbolRepeat);

            double top;
            double left;
            if (swap)
            {
                left = rect.left;
                top = rect.center.y - symbolHeight / 2;
            }
            else
            {
                left = rect.center.x - symbolWidth / 2;
                top = rect.bottom - symbolHeight;
            }

            IRectangle symbolRect = DrawingFactory.buildRectangle(left, top, symbolWidth, symbolHeight);
            var symbol = symbolDefinition.createSymbol(symbolRect, render, vRotate, SymbolLayout.Bounds);
            if (symbol != null)
            {
                symbol.render(render, context);
            }
        }

        /// <summary>
        /// Adds 270 only for an upright, reversed bar, so a base of 30 becomes 300. Sums are not
        /// wrapped into any range.
        /// </summary>
        double _calculateRotate(double? symbolRotate, bool swap, bool reversed)
        {
            double vRotate = symbolRotate ?? 0;

            if (!swap && reversed)
            {
                vRotate += 270;
            }

            return vRotate;
        }


    }
}
