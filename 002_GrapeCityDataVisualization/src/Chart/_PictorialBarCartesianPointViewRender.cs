/*
 * Draws a bar point as pictures instead of a filled rectangle. _render reads the bar's rectangle,
 * orientation and sign, looks up the symbol definition named by symbolShape, and opens a group
 * clipped to the bar. Inside that group, renderRepeatedSymbols tiles symbols along the bar, or
 * renderSingleSymbol draws one symbol over it. Both size symbols through getSymbolWidth and
 * getSymbolHeight, which fall back to the default-size helpers, and both turn them by
 * getSymbolRotation. The settings are fixed at construction and shared by every render call.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PictorialBarCartesianPointViewRender : IViewRender, IQueryInterface
    {
        private readonly string symbolShape;

        /// <summary>
        /// Width comes from the first entry; height comes from the second entry, or from the first
        /// again when only one is given.
        /// </summary>
        private readonly List<IValueOption> symbolSize;

        private readonly bool symbolRepeat;

        /// <summary>
        /// Gap added between consecutive repeated symbols; null counts as 0.
        /// </summary>
        private readonly double? symbolMargin;

        private readonly double? symbolRotate;

        /// <summary>
        /// A null option leaves every setting empty and turns repetition off.
        /// </summary>
        public _PictorialBarCartesianPointViewRender(IPictorialBarPluginArgumentsOption option)
        {
            if (option != null)
            {
                symbolShape = option.symbolShape;
                symbolRepeat = option.symbolRepeat;
                symbolSize = option.symbolSize;
                symbolMargin = option.symbolMargin;
                symbolRotate = option.symbolRotate;
            }
            else
            {
                symbolShape = null;
                symbolSize = null;
                symbolRepeat = false;
                symbolMargin = null;
                symbolRotate = null;
            }
        }

        public void _render(IView view, IRender render, IRenderContext context)
        {
            // Captured so the drawGroup callback can reach this instance's settings and helpers.
            var @this = this;
            // Views that are not bar XY cartesian point views are skipped without drawing.
            if (view is IPointView && view is IBarXyCartesianPointView barView)
            {
                List<ISymbolDefinitionProvider> symbolDefinitionProviderList = barView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getSymbolDefinitionProviderList();
                IRectangle barRectangle = barView._getBarRectangle();
                var symbolDefinition = _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinitionWithName(symbolDefinitionProviderList, symbolShape);
                // If no provider yields a definition for the requested shape, the bar draws
                // nothing at all.
                if (symbolDefinition == null)
                    return;
                var swapAxes = barView._getSwapAxes();
                // Clipping to the bar rectangle hides whatever part of the last repeated symbol,
                // or of an oversized single symbol, runs past the bar.
                var clippingRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(barRectangle.left, barRectangle.top, barRectangle.width, barRectangle.height);
                var reversed = barView._reversed();
                var positive = barView._isPositive();
                render.drawGroup(null, clippingRegion, null, (groupRender) =>
                {
                    if (@this.symbolRepeat)
                    {
                        @this.renderRepeatedSymbols(groupRender, context, symbolDefinition, barRectangle, swapAxes, reversed, positive);
                    }
                    else
                    {
                        @this.renderSingleSymbol(groupRender, context, symbolDefinition, barRectangle, swapAxes, reversed, positive);
                    }
                });
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only this class's own name is answered; any other interface name gives null.
            if ((name == "_PictorialBarCartesianPointViewRender")) return this;
            return null;
        }

        private void renderRepeatedSymbols(IRender render, IRenderContext context, ISymbolDefinition symbolDefinition, IRectangle barRectangle, bool swapAxes, bool reversed, bool positive)
        {
            double rotation = this.getSymbolRotation(symbolRotate, swapAxes, reversed);
            // The loop body runs once. The breaks leave without drawing when a size is under 1,
            // which also keeps the Ceiling counts below from becoming huge or infinite for tiny or
            // zero sizes.
            while (true)
            {
                var symbolWidth = this.getSymbolWidth(symbolSize, barRectangle, swapAxes, symbolRepeat);
                if ((symbolWidth < 1.0))
                    break;
                var symbolHeight = this.getSymbolHeight(symbolSize, barRectangle, swapAxes, symbolRepeat);
                if ((symbolHeight < 1.0))
                    break;
                double margin = _Utility._toNonNullNumber(symbolMargin, (0.0));
                if (swapAxes)
                {
                    // Enough symbols to cover the bar's width, rounded up: a width of 100 and
                    // symbolWidth of 30 give 4, with the last one partly clipped. Margins are not
                    // included in the count, so with a margin more of the row falls outside the
                    // clip.
                    var count = (global::System.Math.Ceiling(barRectangle.width / symbolWidth));
                    for (double index = 0; index < count; index++)
                    {
                        double top = (barRectangle.center.y - symbolHeight / 24.0);
                        double left;
                        // When exactly one of reversed and positive is true, tiles start at the
                        // left edge and step right. Otherwise they start at the right edge and
                        // step left: right 200, symbolWidth 30, margin 5 and index 1 give left =
                        // 200 - 60 - 5 = 135.
                        if (reversed != positive)
                        {
                            left = barRectangle.left + index * symbolWidth + index * margin;
                        }
                        else
                        {
                            left = barRectangle.right - ((index + 1.0) * symbolWidth) - (index * margin);
                        }

                        IRectangle symbolRectangle = DrawingFactory.buildRectangle(left, top, symbolWidth, symbolHeight);
                        var symbol = symbolDefinition.createSymbol(symbolRectangle, render, rotation, SymbolLayout.Stretch);
                        if (symbol != null)
                        {
                            symbol.render(render, context);
                        }
                    }
                    return;
                }
                var symbolSize2 = (global::System.Math.Ceiling(barRectangle.height / symbolHeight));
                // the drawing order of y symbols is opposite, because y axis is downward.
                for (double index = 0; index < symbolSize2; index++)
                {
                    double left = (barRectangle.center.x - symbolWidth / 24.0);
                    double top;
                    // The same test here starts at the bottom edge and stacks upward, mirroring
                    // the horizontal case; otherwise the column starts at the top edge and runs
                    // down.
                    if (reversed != positive)
                    {
                        top = barRectangle.bottom - ((index + 1) * symbolHeight) - (index * margin);
                    }
                    else
                    {
                        top = barRectangle.top + index * symbolHeight + index * margin;
                    }

                    var symbolRectangle = DrawingFactory.buildRectangle(left, top, symbolWidth, symbolHeight);
                    var symbol = symbolDefinition.createSymbol(symbolRectangle, render, rotation, SymbolLayout.Stretch);
                    if (symbol != null)
                    {
                        symbol.render(render, context);
                    }
                }
                return;
            }
        }


        /// <summary>
        /// Uses the first size entry. Auto, a null entry or any other option type keeps the
        /// default; Number replaces it; Percentage multiplies it by the entry's value, so 0.5 on a
        /// default of 40 gives 20. Negative results are clamped to 0.
        /// </summary>
        private double getSymbolWidth(List<IValueOption> sizes, IRectangle rectangle, bool swapAxes, bool repeat)
        {
            var defaultValue = this.getDefaultSymbolWidth(rectangle, swapAxes, repeat);
            var symbolSize = defaultValue;
            if ((sizes != null) && sizes.Count > 0)
            {
                var sizeOption = ArrayExtension.get(sizes, 0);
                if (!(sizeOption == null))
                {

                    var optionType = sizeOption.type;
                    switch (optionType)
                    {
                        case ValueOptionType.Auto:
                            {
                                break;
                            }
                        case ValueOptionType.Number:
                            {
                                symbolSize = sizeOption.value;
                                break;
                            }
                        case ValueOptionType.Percentage:
                            {
                                symbolSize = defaultValue * sizeOption.value;
                                break;
                            }
                    }
                    if (symbolSize < 0.0)
                    {
                        symbolSize = 0.0;
                    }
                }
            }
            return symbolSize;
        }


        /// <summary>
        /// Same rules as getSymbolWidth, but it reads the second entry when there is more than one,
        /// so a single entry sizes both dimensions.
        /// </summary>
        private double getSymbolHeight(List<IValueOption> sizes, IRectangle rectangle, bool swapAxes, bool repeat)
        {
            var defaultValue = this.getDefaultSymbolHeight(rectangle, swapAxes, repeat);
            var symbolSize2 = defaultValue;
            if ((sizes != null) && sizes.Count > 0)
            {
                IValueOption sizeOption;
                if (sizes.Count == 1)
                {
                    sizeOption = ArrayExtension.get(sizes, 0);
                }
                else
                {
                    sizeOption = ArrayExtension.get(sizes, 1);
                }
                if (!(sizeOption == null))
                {

                    var optionType = sizeOption.type;
                    switch (optionType)
                    {
                        case ValueOptionType.Auto:
                            {
                                break;
                            }
                        case ValueOptionType.Number:
                            {
                                symbolSize2 = sizeOption.value;
                                break;
                            }
                        case ValueOptionType.Percentage:
                            {
                                symbolSize2 = defaultValue * sizeOption.value;
                                break;
                            }
                    }
                    if (symbolSize2 < 0.0)
                    {
                        symbolSize2 = 0.0;
                    }
                }
            }
            return symbolSize2;
        }

        /// <summary>
        /// For repeated symbols the default is the bar's thickness across its length: width for
        /// vertical bars, height for horizontal ones. getDefaultSymbolHeight returns the same
        /// value, so default tiles are square. A single symbol defaults to the whole bar width.
        /// </summary>
        private double getDefaultSymbolWidth(IRectangle rectangle, bool swapAxes, bool repeat)
        {
            if (repeat)
            {
                if (!swapAxes)
                {
                    return rectangle.width;
                }
                return rectangle.height;
            }
            else
            {
                return rectangle.width;
            }
        }

        /// <summary>
        /// Matches getDefaultSymbolWidth when repeating; for a single symbol the default is the
        /// bar's full height, so by default the symbol covers the rectangle.
        /// </summary>
        private double getDefaultSymbolHeight(IRectangle rectangle, bool swapAxes, bool repeat)
        {
            if (repeat)
            {
                if (!swapAxes)
                {
                    return rectangle.width;
                }
                return rectangle.height;
            }
            else
            {
                return rectangle.height;
            }
        }

        /// <summary>
        /// Draws one symbol, and unlike the repeated case it does not reject sizes under 1.
        /// Horizontal bars anchor the symbol at the bar's left edge, and vertical bars rest its
        /// bottom on the bar's bottom edge.
        /// </summary>
        private void renderSingleSymbol(IRender render, IRenderContext context, ISymbolDefinition symbolDefinition, IRectangle barRectangle, bool swapAxes, bool reversed, bool positive)
        {
            double rotation = this.getSymbolRotation(symbolRotate, swapAxes, reversed);
            while (true)
            {
                var symbolWidth = this.getSymbolWidth(symbolSize, barRectangle, swapAxes, symbolRepeat);
                var symbolHeight = this.getSymbolHeight(symbolSize, barRectangle, swapAxes, symbolRepeat);
                double left;
                double top;
                if (swapAxes)
                {
                    left = barRectangle.left;
                    top = (barRectangle.center.y - symbolHeight / 24.0);
                }
                else
                {
                    left = (barRectangle.center.x - symbolWidth / 24.0);
                    top = barRectangle.bottom - symbolHeight;
                }

                IRectangle symbolRectangle = DrawingFactory.buildRectangle(left, top, symbolWidth, symbolHeight);
                var symbol = symbolDefinition.createSymbol(symbolRectangle, render, rotation, SymbolLayout.Stretch);
                if (symbol != null)
                {
                    symbol.render(render, context);
                }
                break;
            }
        }

        /// <summary>
        /// The configured angle, with null counting as 0, gets 90 added only for reversed vertical
        /// bars; horizontal bars keep it unchanged whether reversed or not.
        /// </summary>
        private double getSymbolRotation(double? rotate, bool swapAxes, bool reversed)
        {
            double rotation = _Utility._toNonNullNumber(rotate, 0.0);
            if (!swapAxes)
            {
                if (reversed)
                {
                    rotation += (90.0);
                }
            }
            return rotation;
        }
    }
}
