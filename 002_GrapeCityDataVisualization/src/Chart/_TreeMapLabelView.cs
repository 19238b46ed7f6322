/*
 * Measures and draws the text label of a treemap point view. The text style is built on first use
 * from the plot's text style option and then the owner's text option, and at render time a
 * plugin-supplied data-label policy can add style derived from the point's style. Text wider than
 * the available space is shortened one character at a time until it fits. renderByPointRect stacks
 * "<br>"-separated lines at the bottom-left of the point rectangle, while renderByHeaderRect
 * centers one line vertically in the header rectangle. Both store the resulting text rectangle,
 * which _rectangleShape and _getRectangle later report.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TreeMapLabelView : _BaseView<ITreeMapPointView>, ITreeMapLabelView
    {
        /// <summary>
        /// Created by _getTextStyle on first use and reused afterwards, so option changes made
        /// after that point are not seen.
        /// </summary>
        IStyle _textStyle;
        /// <summary>
        /// Bounds from the last layout or render. It stays null until _layout or one of the render
        /// methods sets it.
        /// </summary>
        IRectangle _rectangleCache;
        string _text;
        public _TreeMapLabelView(ITreeMapPointView ownerView, string text) : base(ownerView)
        {
            _text = text;
        }

        /// <summary>
        /// Measures the label as one line with the text style applied inside a transform that is
        /// restored afterwards. If the text is wider than width, it is truncated against width
        /// minus 89 and measured again, so the returned width can be below width. The truncated
        /// text is not stored.
        /// </summary>
        public ISize _measureSize(IRender render, double width)
        {
            var text = _text;
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, _getTextStyle());
            var size = render.measureSingleLineString(text);
            if (size.width > width)
            {
                text = _parseText(render, text, width - 89);
                size = render.measureSingleLineString(text);
            }
            render.restoreTransform();
            return size;
        }

        public void _layout(IRender render, IRenderContext context, IRectangle rectangle)
        {
            _rectangleCache = rectangle.clone();
            _layoutContent(render, context);
        }
        protected IStyle _createTextStyle()
        {
            var style = new _Style();
            var plotView = _owner._getPlotView();
            // The plot-level text style is applied first and the owner's text option second, so
            // the owner's settings are applied on top.
            _OptionUtility._applyTextStyleOption(style, plotView._getDefinition()._plotConfigOption.textStyle);
            _OptionUtility._applyTextStyleOption(style, _owner._getTextOption().textStyle);
            return style;
        }
        protected void _layoutContent(IRender render, IRenderContext context)
        {

        }

        public void _setLabel(string value)
        {
            _text = value;
        }

        public void renderByPointRect(IRender render, IRectangle rect, IStyle pointStyle)
        {
            if (!_isVisible()) return;
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, _getTextStyle());
            IPlotDefinition plotDefinition = _owner._getPlotView()._getDefinition();
            // A plugin may supply a policy that builds text style from the point's style. When
            // none is returned, only the base text style is in effect.
            IDataLabelTextStylePolicy dataLabelTextStylePolicy = _BuildInDataLabelTextStylePolicyBuilderCollection._defaultBuilders()._dataLabelTextStylePolicy(this, plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection);
            if (dataLabelTextStylePolicy != null)
            {
                _StyleUtility._applyAllStyle(render, dataLabelTextStylePolicy._buildTextStyle(render, pointStyle));
            }
            var inRange = renderContent(render, rect);
            if (inRange != null)
            {
                _rectangleCache = inRange.textRectangle.clone();
                // The clip to the point rectangle is used only when the text block starts above
                // the rectangle's top. For example, with rect top 100, height 20 and text height
                // 30, the text top is 120 - 30 - 2 = 88, which is below 100, so clipping applies.
                var clippingRegion = inRange.textRectangle.top < rect.top ? RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height) : null;
                render.drawGroup("", clippingRegion, null, group =>
                {
                    group.drawMultiLineString(inRange.content, inRange.textRectangle, TextOverflow.Clip, HAlign.Left, null, null, null);
                });
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Truncates the whole text against rect.width minus 89 when it is too wide, then centers
        /// one line vertically. For example, with rect top 10, height 30 and text height 14, the
        /// text top is 10 + (30 - 14) / 2 = 18.
        /// </summary>
        private _RenderByInfo _renderByRectContent(IRender render, IRectangle rect)
        {
            var result = new _RenderByInfo();
            var text = _text;
            var size = render.measureSingleLineString(text);
            if (size.width > rect.width)
            {
                text = _parseText(render, text, rect.width - 89);
                size = render.measureSingleLineString(text);
            }
            result.textRectangle = DrawingFactory.buildRectangle(rect.left, rect.top + (rect.height - size.height) / 2, rect.width, size.height);
            result.content = text.split("<br>").join();
            return result;
        }
        /// <summary>
        /// Splits the text on "&lt;br&gt;", truncates each over-wide line on its own, and sums the
        /// line heights to size a block placed 2 units in from the left and bottom edges of rect.
        /// </summary>
        private _RenderByInfo renderContent(IRender context, IRectangle rect)
        {
            string content = _text;
            List<string> contents = content.split("<br>");
            var size = DrawingFactory.buildSize(0, 0);
            var result = new _RenderByInfo();
            for (var i = 0; i < contents.Count; i++)
            {
                var size4 = context.measureSingleLineString(contents.get(i));
                if (size4.width > rect.width)
                {
                    contents.set(i, _parseText(context, contents.get(i), rect.width - 89));
                    size4 = context.measureSingleLineString(content);
                }
                size.height += size4.height;
            }
            result.textRectangle = DrawingFactory.buildRectangle(rect.left + 2, rect.bottom - size.height - 2, rect.width - 2, size.height);
            result.content = contents.join("<br>");
            return result;
        }

        public void renderByHeaderRect(IRender render, IRectangle rect, IStyle pointStyle)
        {
            if (!_isVisible()) return;
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, _getTextStyle());
            IPlotDefinition plotDefinition = _owner._getPlotView()._getDefinition();
            IDataLabelTextStylePolicy dataLabelTextStylePolicy = _BuildInDataLabelTextStylePolicyBuilderCollection._defaultBuilders()._dataLabelTextStylePolicy(this, plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection);
            if (dataLabelTextStylePolicy != null)
            {
                _StyleUtility._applyAllStyle(render, dataLabelTextStylePolicy._buildTextStyle(render, pointStyle));
            }
            var inRange = _renderByRectContent(render, rect);
            if (inRange != null)
            {
                _rectangleCache = inRange.textRectangle.clone();
                render.drawGroup("treemapHeadertext", null, null, group =>
                {
                    group.drawMultiLineString(inRange.content, inRange.textRectangle, TextOverflow.Clip, HAlign.Center, null, null, null);
                });
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Drops the last character until the measured width is no more than width or the string is
        /// empty. It returns an empty string when nothing fits, and it costs one measurement per
        /// removed character.
        /// </summary>
        private string _parseText(IRender render, string content, double width)
        {
            var size = render.measureSingleLineString(content);
            while (size.width > width && content.Length > 0)
            {
                content = content.substr(0, content.Length - 1);
                size = render.measureSingleLineString(content);
            }
            return content;
        }

        private IStyle _getTextStyle()
        {
            if (_textStyle == null)
            {
                _textStyle = _createTextStyle();
            }
            return _textStyle;
        }

        public void _layoutLabel(IRender render, IRenderContext context)
        {
            _layout(render, context, _rectangleCache);
        }

        /// <summary>
        /// Converts the cached rectangle into a center-based shape with zero rotation. Without a
        /// cached rectangle, it returns a shape whose values are all zero.
        /// </summary>
        public _RectangleShape _rectangleShape()
        {
            if (_rectangleCache == null)
            {
                return new _RectangleShape(0, 0, 0, 0, 0);
            }
            var center = _rectangleCache.center;
            return new _RectangleShape(center.x, center.y, _rectangleCache.width, _rectangleCache.height, 0);
        }

        public bool? _getOverlap()
        {
            return false;
        }

        public void _setOverlap(bool? value)
        {

        }

        class _RenderByInfo
        {
            public IRectangle textRectangle;
            public string content;
        }


        #region ITreeMapDataLabelView
        public IRectangleShape _getRotatedRectangle()
        {
            return _rectangleShape();
        }

        public IRectangle _getRectangle()
        {
            return _rectangleCache;
        }
        #endregion

        public string _getText()
        {
            return text;
        }

        public string text => _text;
        public bool visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }
        public IViewModel parent => _owner;
        public ElementType type => ElementType.DataPointLabel;
        /// <summary>
        /// Answers the ITreeMapDataLabelView name with this view and passes every other name to the
        /// base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "ITreeMapDataLabelView": return this;
            }
            return base.queryInterface(name);
        }
    }
}
