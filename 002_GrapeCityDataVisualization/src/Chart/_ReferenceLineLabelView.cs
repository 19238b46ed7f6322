/*
 * Draws the text label of a reference line in a cartesian overlay as a padded rectangle with a
 * border and no fill. Measuring, layout and rendering of the inner content all go to one text view
 * built on first use, and rendering can rotate it by an angle around a location that the owner
 * sets through _setTextAngle and _setTextLocation before drawing.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base class of reference line label view.
    /// </summary>
    public class _ReferenceLineLabelView : _RectangleView<IReferenceLineCartesianOverlayItemView>, ILabelView
    {
        /// <summary>
        /// Built lazily by _textView and then reused, so its text and style are fixed from that
        /// first call on.
        /// </summary>
        private ITextView _defaultTextView;

        private readonly string _label;
        private readonly ITextStyleOption _textStyle;
        private readonly IStyleOption _styleOption;
        private double? _textAngle;
        /// <summary>
        /// Pivot point for the rotation; with no location the label is drawn unrotated even if an
        /// angle is set.
        /// </summary>
        private IPoint _textLocation;

        public _ReferenceLineLabelView(IReferenceLineCartesianOverlayItemView parentView, string label, ITextStyleOption textStyle, IStyleOption style) : base(parentView)
        {
            this._label = label;
            this._textStyle = textStyle;
            this._styleOption = style;
        }

        /// <summary>
        /// 获取cartesian overlay reference line item view
        /// </summary>
        public IReferenceLineCartesianOverlayItemView _cartesianOverlayReferenceLineItemView()
        {
            return _owner;
        }


        public TextOverflow _textOverflow()
        {
            return TextOverflow.Ellipsis;
        }

        protected override IPaddingOption _paddings()
        {
            // Same 24-unit padding on all four sides.
            double padding = 24;
            return _PaddingUtility._buildPadding(padding, padding, padding, padding);
        }

        public ITextView _textView()
        {
            if (_defaultTextView == null)
            {
                IStyle style = null;
                var overlayDefinition = _cartesianOverlayReferenceLineItemView()._cartesianReferenceLineOverlayView()._getOverlayDefinition();

                style = _StyleUtility._buildStyle();
                // The text style comes from the built-in reference line text style policies,
                // chosen by the overlay definition's plot plugin options and plugin collection,
                // and is applied on top of a fresh base style.
                var textStyle = _BuildInReferenceLineLabelTextStylePolicyBuilderCollection
                    ._defaultBuildInReferenceLineLabelTextStylePolicyBuilders()
                    ._referenceLineLabelTextStylePolicy(overlayDefinition._getPlotConfigOption().plugins, overlayDefinition._pluginCollection)
                    ._getTextStyle(_textStyle, _cartesianOverlayReferenceLineItemView());
                _StyleUtility._applyAllStyle(style, textStyle);

                // Text overflow is ellipsis, and the text is right-aligned and vertically centred
                // in its rectangle.
                _defaultTextView = new _TextView(this, _label, _textOverflow(), null, HAlign.Right, VAlign.Middle, textStyle: style, padding: null, hAlign: HAlign.Right);

            }

            return _defaultTextView;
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
            double? textAngle = _getTextAngle();

            var textLocation = _getTextLocation();
            // Rotation is applied only for a non-null, non-zero angle with a location; otherwise
            // the transform is cleared so a rotation from an earlier render does not carry over.
            if (textAngle != null && textAngle != 0 && textLocation != null)
            {
                var matrix = _MatrixUtility._buildRotateMatrix(textAngle.Value, textLocation);
                _textView()._transform = matrix;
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
            _textAngle = value;
        }

        public IPoint _getTextLocation()
        {
            return _textLocation;
        }

        public void _setTextLocation(IPoint value)
        {
            _textLocation = value;
        }

        protected override IStyle _getStyle()
        {
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle();

                // Order matters: the default border and empty fill come first, so the style option
                // passed to the constructor overrides them.
                _StyleUtility._applyStyle(_style, _ViewUtility._defaultBorderStyle());
                _StyleUtility._applyFill(_style, _CssColor._none());
                _OptionUtility._applyStyleOption(_style, _styleOption);
            }
            return _style;
        }

        public string _getText()
        {
            return _label;
        }
    }
}
