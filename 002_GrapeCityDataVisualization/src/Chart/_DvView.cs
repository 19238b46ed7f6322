/*
 * Builds the top-level chart view from a definition, then lays it out in one pass and draws it in
 * another. The constructor reads the config option once and creates an optional header, an
 * optional footer and the plot area views. _layoutInnerContent puts the header at the top and the
 * footer at the bottom, then hands the remaining space to _PlotAreaLayout, which assigns each plot
 * area its rectangle. Drawing reads the border shape and the rectangle stored by _layout, so
 * layout must come before rendering. The default and border styles are built on first use and
 * cached in fields.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    public partial class _DvView : IDvView
    {
        /// <summary>
        /// Built by _getDefaultStyle on its first call and reused after that; _applyStyle applies a
        /// clone of it rather than the cached instance.
        /// </summary>
        private IStyle _defaultStyle;

        /// <summary>
        /// Holds a clone of the rectangle last passed to _setRectangle and starts as
        /// _Rectangle.ReadOnlyRect; _render skips drawing while its width or height is zero or
        /// less.
        /// </summary>
        private IRectangle _zeroSizeAbsoluteRange = _Rectangle.ReadOnlyRect;

        /// <summary>
        /// Created on demand by _widgetLayer; when present it is rendered after the header, footer
        /// and plot areas and outside their transform, so it is painted over them.
        /// </summary>
        private _WidgetLayer _overlayLayer;

        /// <summary>
        /// Built once by _getBorderStyle and then returned as is, so later calls do not reread the
        /// style options.
        /// </summary>
        private IStyle _borderStyle;

        /// <summary>
        /// Set by _layout only when the border style has a non-transparent fill or a positive
        /// stroke width; while it is null, _drawView draws no border.
        /// </summary>
        private IRectangleGraphicsShape _borderShape;

        public _DvView(IDvDefinition dvDefinition, IHeaderViewBuilderCallback headerViewBuilderCallback, IFooterViewBuilderCallback footerViewBuilderCallback)
        {
            // The definition must be stored first because _getDvConfigOption reads it, and the
            // header, footer and plot area builders below all depend on that option.
            _definition = dvDefinition;

            var dvOption = _getDvConfigOption();

            _headerView = _createHeaderView(dvOption, headerViewBuilderCallback);

            _footerView = _createFooterView(dvOption, footerViewBuilderCallback);

            // Plot options come from the definition rather than the config, so each plot area
            // definition can select its plots from the full list.
            _plotAreaViews = _createPlotAreaViews(dvOption.plotAreas, _definition._plotOptions);
        }

        protected readonly IDvDefinition _definition;

        protected readonly IHeaderView _headerView;

        protected readonly IFooterView _footerView;

        protected readonly List<IPlotAreaView> _plotAreaViews;

        /// <summary>
        /// On the first call, builds a style with every argument null and then sets fill, stroke,
        /// stroke width, font family, font size and text fill explicitly; later calls return the
        /// same instance.
        /// </summary>
        public IStyle _getDefaultStyle()
        {
            if (_defaultStyle == null)
            {
                _defaultStyle = _StyleUtility._buildStyle(
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null
                );

                _defaultStyle.fill = new _CssColor("");
                _defaultStyle.stroke = new _CssColor("");
                _defaultStyle.strokeWidth = 0;
                _defaultStyle.fontFamily = null;
                _defaultStyle.fontSize = "";
                _defaultStyle.textFill = "";
            }
            return _defaultStyle;
        }

        /// <summary>
        /// Forwards data layout to every plot area view in list order; the header and footer take
        /// no part, and geometry is laid out separately by _layout.
        /// </summary>
        public void _layoutData()
        {
            foreach (var plotAreaView in _plotAreaViews)
            {
                plotAreaView._layoutData();
            }
        }

        protected IConfigOption _getDvConfigOption()
        {
            return _definition._dvConfigOption;
        }

        protected IPaddingOption _getPaddings()
        {
            return _getDvConfigOption().padding;
        }

        /// <summary>
        /// Shrinks the outer rectangle by the border and padding first, so the header, footer and
        /// plot areas are laid out only inside that inner area.
        /// </summary>
        protected void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var innerRect = _calculateInnerRectangle(rectangle);
            _layoutInnerContent(render, innerRect, context); // 布局内容
        }

        /// <summary>
        /// The border is drawn only when the context's current z level equals this view's _zLevel,
        /// inside its own begin and restore transform pair; the content is rendered after it within
        /// the inner rectangle of the stored rectangle.
        /// </summary>
        protected void _drawView(IRender render, IRenderContext context)
        {
            if (_borderShape != null)
            {
                var borderShape = _borderShape!;
                render.beginTransform();
                if (_zLevel == context._currentZLevel)
                {
                    _StyleUtility._applyStyle(render, borderShape._getStyle());
                    borderShape._draw(render);
                }
                render.restoreTransform();
            }

            _renderInnerContent(render, _calculateInnerRectangle(_getRectangle()), context);
        }

        protected void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // This transform is restored at the end of the method, so the style applied below does
            // not carry over to whatever is drawn next.
            render.beginTransform();
            // rectangle 最小值取0
            rectangle = rectangle.clone();

            if (rectangle.width < 0)
            {
                rectangle.width = 0;
            }
            if (rectangle.height < 0)
            {
                rectangle.height = 0;
            }

            // The style is applied before measuring, so the header and footer are measured with
            // the control's style and text settings in effect.
            _applyStyle(render);

            // plotsRectangle tracks the space still free; each band taken by the header or footer
            // is subtracted from it.
            var plotsRectangle = rectangle.clone();

            var headerView = _headerView;

            if (null != headerView)
            {
                // 布局header
                var headerViewSize = headerView._measure(
                    render,
                    DrawingFactory.buildSize(rectangle.width, rectangle.height)
                );
                var headerViewRectangle = DrawingFactory.buildRectangle(
                    plotsRectangle.left + (plotsRectangle.width - headerViewSize._size.width) / 2,
                    plotsRectangle.top,
                    headerViewSize._size.width,
                    headerViewSize._size.height);
                headerView._layout(render, headerViewRectangle, context);

                // The top edge moves down by the header height and the height shrinks by the same
                // amount, so the bottom edge stays where it was.
                plotsRectangle.top += headerViewRectangle.height;
                plotsRectangle.height -= headerViewRectangle.height;
            }

            var footerView = _footerView;

            if (null != footerView)
            {
                // containerRectangle sets only the footer's horizontal span; it starts as the full
                // remaining width.
                var containerRectangle = plotsRectangle.clone();

                var footerWidth = containerRectangle.width;

                // Like the header, the footer is measured against the full inner size, not the
                // space left after the header.
                var footerViewSize = footerView._measure(
                    render,
                    DrawingFactory.buildSize(rectangle.width, rectangle.height)
                );

                var footerOption = _getDvConfigOption().footer;
                var footerWidthOption = footerOption.width;

                // Auto uses the measured width, Number is an absolute width, and Percentage
                // multiplies the container width, e.g. 0.5 of 400 gives 200; any other enum value
                // keeps the full width.
                if (footerWidthOption != null)
                {
                    if (footerWidthOption.type == ValueOptionType.Enum)
                    {
                        if (_EnumExtension._equalWithEnum(footerWidthOption.value, HeaderFooterWidthOptionType.Auto))
                        {
                            footerWidth = footerViewSize._size.width;
                        }
                    }
                    else if (footerWidthOption.type == ValueOptionType.Number)
                    {
                        footerWidth = (double)footerWidthOption.value;
                    }
                    else if (footerWidthOption.type == ValueOptionType.Percentage)
                    {
                        footerWidth = (double)footerWidthOption.value * containerRectangle.width;
                    }
                }

                // A narrower footer is centred, e.g. width 200 in a 400-wide container moves left
                // by 100; a width equal to or greater than the container keeps the container's
                // span.
                if (footerWidth < containerRectangle.width)
                {
                    containerRectangle.left += (containerRectangle.width - footerWidth) / 2;
                    containerRectangle.width = footerWidth;
                }

                var footerHeightOption = footerOption.height;
                var footerMaxHeightOption = footerOption.maxHeight;

                // maxHeight takes priority over height. When present it only caps the measured
                // height, and it falls back to 30 when its type is neither Percentage nor Number;
                // height is read only when maxHeight is absent, and it then replaces the measured
                // height. Both percentages are taken of the full inner height.
                if (footerMaxHeightOption != null)
                {
                    var maxHeight = 30.0;
                    if (footerMaxHeightOption.type == ValueOptionType.Percentage)
                    {
                        maxHeight = (double)footerMaxHeightOption.value * rectangle.height;
                    }
                    else if (footerMaxHeightOption.type == ValueOptionType.Number)
                    {
                        maxHeight = (double)footerMaxHeightOption.value;
                    }

                    if (footerViewSize._size.height > maxHeight)
                    {
                        footerViewSize._size.height = maxHeight;
                    }
                }
                else if (footerHeightOption != null)
                {
                    if (footerHeightOption.type == ValueOptionType.Percentage)
                    {
                        footerViewSize._size.height = (double)footerHeightOption.value * rectangle.height;
                    }
                    else if (footerHeightOption.type == ValueOptionType.Number)
                    {
                        footerViewSize._size.height = (double)footerHeightOption.value;
                    }
                }

                // The footer can never take more than the space left after the header.
                if (footerViewSize._size.height > plotsRectangle.height)
                {
                    footerViewSize._size.height = plotsRectangle.height;
                }

                // The footer is anchored to the bottom of the remaining space, so its top is the
                // bottom edge minus its height.
                footerView._layout(render, DrawingFactory.buildRectangle(
                    containerRectangle.left,
                    plotsRectangle.bottom - footerViewSize._size.height,
                    containerRectangle.width,
                    footerViewSize._size.height
                ), context);

                // Only the height shrinks, because the top already sits below the header; the plot
                // areas therefore get the band between the header and the footer.
                plotsRectangle.height -= footerViewSize._size.height;
            }

            var plotAreaLayout = new _PlotAreaLayout(_getDvConfigOption().plotAreaLayout);
            // After _analyse, each view's _getRectangle returns the area assigned to it, and the
            // loop below lays the view out in that area.
            plotAreaLayout._analyse(_plotAreaViews, plotsRectangle);

            foreach (var plotAreaView in _plotAreaViews)
            {
                var rect = plotAreaView._getRectangle();
                plotAreaView._layout(render, rect, context); // 布局plotArea
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Renders the header, then the footer, then the plot areas, so each later part paints over
        /// the earlier ones.
        /// </summary>
        protected void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();
            _applyStyle(render);

            {
                var headerView = _headerView;
                if (null != headerView)
                {
                    headerView._render(render, context);
                }
            }

            {
                var footerView = _footerView;
                if (null != footerView)
                {
                    footerView._render(render, context);
                }
            }

            foreach (var plotAreaView in _plotAreaViews)
            {
                plotAreaView._render(render, context); // 调用plotArea的render
            }

            render.restoreTransform();

            // The overlay is drawn after the transform is restored, so it is not affected by the
            // style or transform used for the content.
            if (_overlayLayer != null)
            {
                _overlayLayer.render(render);
            }
        }

        /// <summary>
        /// Render state is first reset to a clone of the default style, then the config's style and
        /// text style are applied on top, so configured values override the defaults.
        /// </summary>
        protected void _applyStyle(IRender render)
        {
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_getDefaultStyle());

            _StyleUtility._applyAllStyle(render, style);

            var dvConfigOption = this._getDvConfigOption();

            _OptionUtility._applyStyleOption(render, dvConfigOption.style);

            _OptionUtility._applyTextStyleOption(render, dvConfigOption.textStyle);
        }

        /// <summary>
        /// Removes the border width from the outer rectangle, then the paddings, e.g. left padding
        /// 10 and right padding 5 move the left edge by 10 and reduce a width of 200 to 185; the
        /// result can be negative, and _layoutInnerContent clamps it.
        /// </summary>
        protected IRectangle _calculateInnerRectangle(IRectangle rectangle)
        {
            var innerRect = rectangle.clone();

            var borderWidth = _getBorderStyle().strokeWidth;
            // strokeWidth may be null, and only a positive width shrinks the rectangle.
            if (null != borderWidth)
            {
                if (borderWidth > 0)
                {
                    innerRect.inflate(-(double)borderWidth, -(double)borderWidth);
                }
            }

            var paddings = _getPaddings();

            if (null != paddings)
            {
                // A missing padding side counts as 0.
                var paddingLeft = (paddings.left != null) ? paddings.left.value : 0.0;
                var paddingTop = (paddings.top != null) ? paddings.top.value : 0.0;
                var paddingRight = (paddings.right != null) ? paddings.right.value : 0.0;
                var paddingBottom = (paddings.bottom != null) ? paddings.bottom.value : 0.0;

                innerRect = DrawingFactory.buildRectangle(
                    innerRect.left + paddingLeft,
                    innerRect.top + paddingTop,
                    innerRect.width - paddingLeft - paddingRight,
                    innerRect.height - paddingTop - paddingBottom);
            }

            return innerRect;
        }

        /// <summary>
        /// A header is created only when a non-empty title is configured; a supplied callback
        /// replaces the built-in _HeaderView, and a null result means layout and rendering skip the
        /// header.
        /// </summary>
        private IHeaderView _createHeaderView(IConfigOption dvConfigOption, IHeaderViewBuilderCallback headerViewBuilderCallback)
        {
            if (dvConfigOption.header != null && dvConfigOption.header.title != null && dvConfigOption.header.title.Length > 0)
            {
                if (headerViewBuilderCallback == null)
                {
                    var headerView = new _HeaderView(this, dvConfigOption.header);
                    return headerView;
                }
                else
                {
                    return headerViewBuilderCallback(this, dvConfigOption.header);
                }
            }
            return null;
        }

        /// <summary>
        /// Follows the same rule as the header: a non-empty footer title is required, and a
        /// callback, when given, builds the view instead of _FooterView.
        /// </summary>
        private IFooterView? _createFooterView(IConfigOption dvConfigOption, IFooterViewBuilderCallback footerViewBuilderCallback)
        {
            if (dvConfigOption.footer != null && dvConfigOption.footer.title != null && dvConfigOption.footer.title.Length > 0)
            {
                if (footerViewBuilderCallback == null)
                {
                    var footerView = new _FooterView(this, dvConfigOption.footer);
                    return footerView;
                }
                else
                {
                    return footerViewBuilderCallback(this, dvConfigOption.footer);
                }
            }
            return null;
        }

        /// <summary>
        /// With explicit plot area options, each non-null option gets a view whose definition
        /// receives all plot options. Without them, each plot gets its own area at row = plot index
        /// and column 0, so three plots stack as rows 0, 1 and 2. The index passed to each view is
        /// the number of views already added, so skipped entries leave no gaps.
        /// </summary>
        private List<IPlotAreaView> _createPlotAreaViews(List<IPlotAreaOption>? plotAreaOptions, List<IPlotOption> plotOptions)
        {
            var plotAreaViews = new List<IPlotAreaView>();

            IPlotAreaView? plotAreaView = null;

            if (plotAreaOptions != null && plotAreaOptions.Count > 0)
            {
                foreach (var plotAreaOption in plotAreaOptions)
                {
                    if (plotAreaOption != null)
                    {
                        plotAreaView = _createPlotAreaView(_createPlotAreaDefinition(plotAreaOption, plotOptions), plotAreaViews.Count);
                        if (plotAreaView != null)
                        {
                            plotAreaViews.push(plotAreaView);
                        }
                    }
                }
            }
            else
            {
                var columnPlotArea = 0;
                for (var plotIndex = 0; plotIndex < plotOptions.Count; plotIndex++)
                {
                    var plotAreaOption = new _PlotAreaOption(null, null) { row = plotIndex, column = columnPlotArea };

                    plotAreaView = _createPlotAreaView(_createPlotAreaDefinition(plotAreaOption, new List<IPlotOption> { plotOptions[plotIndex] }), plotAreaViews.Count);

                    if (plotAreaView != null)
                    {
                        plotAreaViews.push(plotAreaView);
                    }
                }
            }

            return plotAreaViews;
        }

        protected IPlotAreaView _createPlotAreaView(IPlotAreaDefinition plotAreaDefinition, int index)
        {
            return plotAreaDefinition._createView(this, index);
        }

        private IPlotAreaDefinition _createPlotAreaDefinition(IPlotAreaOption plotAreaOption, List<IPlotOption> plotOptions)
        {
            // The definition is obtained from the built-in builder collection, which is given the
            // config's plugin options and the definition's plugin collection.
            return _BuildInPlotAreaDefinitionBuilderCollection._buildInPlotAreaDefinitionBuilders()._plotAreaDefinition(_definition, plotAreaOption, plotOptions, _getDvConfigOption().plugins, _definition._pluginCollection);
        }

        /// <summary>
        /// The style is built in layers, each overriding the one before: the default border style,
        /// then a fill forced to none, then the style option, then dvStyle. A fill set in either
        /// option therefore replaces the none fill.
        /// </summary>
        private IStyle _getBorderStyle()
        {
            if (_borderStyle == null)
            {
                _borderStyle = _StyleUtility._buildStyle(
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null
                );

                _StyleUtility._applyStyle(_borderStyle!, _ViewUtility._defaultBorderStyle());
                _StyleUtility._applyFill(_borderStyle!, _CssColor._none());

                _OptionUtility._applyStyleOption(_borderStyle!, _getDvConfigOption().style);

                _OptionUtility._applyStyleOption(_borderStyle!, _getDvConfigOption().dvStyle);
            }
            return _borderStyle;
        }
    }
}
