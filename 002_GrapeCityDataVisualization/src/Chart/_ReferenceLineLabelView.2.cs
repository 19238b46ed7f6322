/*
 * Draws a reference line's text label as a padded rectangle whose content is a single centered
 * text view. The text view and the rectangle style are built lazily on first use and cached;
 * measure, layout and render all hand off to that text view, and render applies a rotation when an
 * angle and a location have been set through the accessors.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceLineLabelView : _RectangleView<IReferenceLineCartesianOverlayItemView>, ILabelView
    {
        private ITextView _textViewInstance;
        private readonly string _text;
        private readonly ITextStyleOption _textStyle;
        private readonly IStyleOption _styleOption;
        private double? _textAngle;
        private IPoint _textLocation;

        public _ReferenceLineLabelView(IReferenceLineCartesianOverlayItemView parentView, string label, ITextStyleOption textStyle,IStyleOption style) : base(parentView)
        {
            _text = label;
            _textStyle = textStyle;
            _styleOption = style;
        }

        public IReferenceLineCartesianOverlayItemView _cartesianOverlayReferenceLineItemView()
        {
            return _owner;
        }

        public TextOverflow _textOverflow()
        {
            // Text too long for its space is cut with an ellipsis.
            return TextOverflow.Ellipsis;
        }

        protected override IPaddingOption _paddings()
        {
            // The same 24-unit padding is used on all four sides.
            double padding = 24;
            return _PaddingUtility._buildPadding(padding, padding, padding, padding);
        }

        public ITextView _textView()
        {
            // Built once: the text style starts empty and is then filled from the style policy
            // chosen through the overlay definition's plugin options and collection, which
            // receives the label's text style option and owning item view.
            if (_textViewInstance == null)
            {
                IStyle textStyle = _StyleUtility._buildStyle(null, null, null, null, null,null);
                IOverlayDefinition overlay = _cartesianOverlayReferenceLineItemView()._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition();
                IStyle style = _BuildInReferenceLineLabelTextStylePolicyBuilderCollection._defaultBuildInReferenceLineLabelTextStylePolicyBuilders()._referenceLineLabelTextStylePolicy(overlay._getPlotConfigOption().plugins,overlay._pluginCollection)
                    ._getTextStyle(_textStyle, _cartesianOverlayReferenceLineItemView());
                _StyleUtility._applyAllStyle(textStyle, style);
                // The text is centered both horizontally and vertically inside the label
                // rectangle.
                _textViewInstance = new _TextView(this, _text, _textOverflow(), null, HAlign.Center, VAlign.Middle, textStyle, null, HAlign.Center);
            }
            return _textViewInstance;
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            return _textView()._measure(render, suggestedSize);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _textView()._layout(render, rectangle, context);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            double angle;
            if (_getTextAngle() != null)
            {
                angle = _getTextAngle().Value;
                // Rotation applies only when the angle is nonzero and a location to rotate about
                // is known; every other case clears the transform so a rotation from an earlier
                // render does not persist.
                if (angle != 0 && _getTextLocation() != null)
                {
                    IMatrix matrix = _MatrixUtility._buildRotateMatrix(angle, _getTextLocation());
                    _textView()._transform = matrix;
                }
                else {
                    _textView()._transform = null;
                }
            }
            else
            {
                _textView()._transform = null;
            }
            _textView()._render(render, context);
        }

        public double? _getTextAngle()
        {
            return _textAngle;
        }

        public void _setTextAngle(double? value)
        {
            // Angle and location are read at render time, so they must be set before
            // _renderInnerContent runs to take effect.
            _textAngle = value;
        }

        public IPoint _getTextLocation()
        {
            return this._textLocation;
        }

        public void _setTextLocation(IPoint value)
        {
            this._textLocation = value;
        }

        protected override IStyle _getStyle()
        {
            // Created once: no fill and the default border, then the supplied style option applied
            // last so it can override those defaults.
            if (_style == null) {
                _style = _StyleUtility._buildStyle(null, null, null, null, null);
                _StyleUtility._applyFill(_style, _CssColor._none());
                _StyleUtility._applyStyle(_style, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(_style, _styleOption);
            }
            return _style;
        }

        public string _getText()
        {
            return _text;
        }
    }
}
