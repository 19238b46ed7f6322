/*
 * Serves as the data label of a radial bar point in a pie with round layout. Drawing, measuring
 * and rectangle handling are passed on to a _RoundLayoutDataLabelForPieShape built from the
 * content text and the option's shape settings. _drawView first draws an optional connecting line
 * through linePoints and then draws the shape. The owner point view provides the default stroke
 * color, and it also gives the shape its plot definition, styles and image provider.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RoundLayoutDataLabelForPieView : _BaseDataLabelView<IBarRadialCartesianPointView, IRoundLayoutDataLabelForPieOption>, IDataPointLabelView, IDataLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IViewModel, IModel, IRoundLayoutDataLabelForPieView
    {
        /// <summary>
        /// Polyline for the connecting line, in drawing order. It starts empty, so no segments are
        /// drawn until it is filled.
        /// </summary>
        private List<IPoint> _linePoints;
        public List<IPoint> linePoints
        {
            get { return _linePoints; }
            set { _linePoints = value; }
        }
        private readonly _RoundLayoutDataLabelForPieShape _shape;
        public _RoundLayoutDataLabelForPieView(IBarRadialCartesianPointView pointView, IDataLabelContent content, IRoundLayoutDataLabelForPieOption option, IStyle textStyle) : base(pointView, content, option)
        {
            linePoints = new List<IPoint>();
            // The shape keeps this view to reach the owner point view later, so it must not be
            // used before the base constructor has set the owner.
            this._shape = _RoundLayoutDataLabelForPieShape._from(this, content.text, textStyle, option.shape);
        }

        /// <inheritdoc/>
        public IPointView _getPointView()
        {
            return this._owner;
        }

        /// <inheritdoc/>
        public IBarRadialCartesianPointView _radialBarPointView()
        {
            return this._owner;
        }

        /// <summary>
        /// Must run before the size or drawing is used, because the shape's measured sizes come
        /// from here.
        /// </summary>
        public void _refresh(IRender render)
        {
            this._shape._refresh(render);
        }

        /// <summary>
        /// Return the size of the dataLabel
        /// </summary>
        public ISize _getSize()
        {
            // The scaled image size when an image is set, otherwise the text size padded by the
            // stroke.
            return this._shape._getShapeSize();
        }

        /// <summary>
        /// Return the rectangle of the dataLabel
        /// </summary>
        public IRectangle _getRectangle()
        {
            return this._shape._getRectangle();
        }

        /// <summary>
        /// Defines how the text of label is wrapped.
        /// </summary>
        /// <remarks>Override _BaseLabelView method.</remarks>
        protected override TextOverflow _textOverflow()
        {
            return TextOverflow.Clip;
        }

        /// <summary>
        /// Defines the text alignment of label.
        /// </summary>
        /// <remarks>Override _BaseLabelView method.</remarks>
        protected override HAlign? _textAlignment()
        {
            return null;
        }

        /// <summary>
        /// Create style.
        /// </summary>
        /// <remarks>Override _BaseLabelView method.</remarks>
        protected override IStyle _createStyle()
        {
            return _StyleUtility._buildStyle(null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Default stroke color.
        /// </summary>
        /// <remarks>Override _BaseLabelView method.</remarks>
        protected override IColor _defaultStrokeColor()
        {
            // The point's own color is used for the connecting line when its style gives no
            // stroke.
            return this._owner._getPointColor();
        }

        protected void _renderConnectingLine(IRender render, IRenderContext context)
        {
            // Without a connecting line style, no line is drawn, whatever linePoints holds.
            if (this.__option.connectingLineStyle == null)
            {
                return;
            }
            render.beginTransform();
            this._applyConnectingLineStyle(render);
            // The points are split into parallel x and y lists, which is the form drawLines takes.
            // The transform calls keep the line style from affecting later drawing.
            render.drawLines(ArrayExtension.map<double, IPoint>(this.linePoints, point => { return point.x; }), ArrayExtension.map<double, IPoint>(this.linePoints, point => { return point.y; }), null, null);
            render.restoreTransform();
        }

        protected void _applyConnectingLineStyle(IRender render)
        {
            IStyle style;
            if (this.__option.connectingLineStyle != null)
            {
                style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyLineStyleFromStyleOption(style, this.__option.connectingLineStyle);
                // Falls back to the point color so that a style without a stroke still produces a
                // visible line.
                if (style.stroke == null)
                {
                    style.stroke = this._defaultStrokeColor();
                }
                _StyleUtility._applyStyle(render, style);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // The connecting line depends on the label text being non-null, but the shape is drawn
            // either way.
            if (this.__text != null)
            {
                // Draw the connect line
                this._renderConnectingLine(render, context);
            }
            // Draw the label view
            this._shape._draw(render);
        }
    }
}
