/*
 * Draws a chart label as a fixed balloon-shaped path with centred text, and answers hit tests and
 * attachment points for it. Shared default text and background styles are built once, then cloned
 * and overlaid with the instance's style options each time they are used. _renderRefresh or
 * _refresh must run before _draw, _box, _junction or the path part of _contain give results,
 * because _refresh measures the text, sets the box and computes the transform from path
 * coordinates to the 36 by 36 balloon area and its inverse. _setText only sets a dirty flag, so
 * the next _renderRefresh re-measures.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _BalloonLabel : _PathPrototype, ILabelShapePrototype
    {
        private static IStyle? _defaultBackgroundStyle;
        private static IStyle? _defaultTextStyle;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still
        /// create a single shared default style.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static IStyle _buildDefaultBackgroundStyle()
        {
            if (_defaultBackgroundStyle == null)
            {
                _defaultBackgroundStyle = _StyleUtility._buildStyle(NullableExtension.empty<double>(), "transparent", NullableExtension.empty<double>(), "black", 1.0, null, false);
            }
            return _defaultBackgroundStyle;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static IStyle _buildDefaultTextStyle()
        {
            if (_defaultTextStyle == null)
            {
                _defaultTextStyle = _StyleUtility._buildTextStyle(null, NullableExtension.empty<FontStyle>(), "black", "sans-serif");
            }
            return _defaultTextStyle;
        }

        public ITextStyleOption? textStyle { get; set; } = null;
        public IStyleOption? backgroundStyle { get; set; } = null;

        private ITextBlock? _textBlock;

        private string _text;

        private ISize? _textBlockSize;
        private IRectangle? _balloonBox;

        private IMatrix? _transformFromBalloonShape;
        private IMatrix? _transformToBalloonShape;

        private bool _renderDirty;

        /// <summary>
        /// A new label starts dirty so the first _renderRefresh always measures and lays it out.
        /// </summary>
        public _BalloonLabel(string text)
        {
            this._text = text;
            this._renderDirty = true;
        }

        public string _getText() => this._text;

        /// <summary>
        /// Only an actual change of text marks the label dirty, so setting the same string again
        /// avoids a re-measure.
        /// </summary>
        public void _setText(string value)
        {
            if (this._text != value)
            {
                this._text = value;
                this._dirty();
            }
        }

        protected void _dirty()
        {
            this._renderDirty = true;
        }

        protected override List<IPath> _paths()
        {
            var balloonPath = _PathBuilder._defaultPathBuilder._buildPathFromExpression(
                "M0,36C0,16.117766 16.117766,0 36,0C55.882233,0 72,16.117766 72,36C72,44.574705 68.996872,54.419098 60,68L48,83.39398C48,83.39398 39,71 36,71 33,71 24,83 24,83L12,68C4.6975212,57.982052 0,46.420934 0,36z"
                );
            return new List<IPath> { balloonPath };
        }

        /// <summary>
        /// The shared default is cloned before the option is applied, so one label's textStyle
        /// never changes the static default used by other labels.
        /// </summary>
        private IStyle _getTextStyle()
        {
            var textStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_buildDefaultTextStyle());
            _OptionUtility._applyTextStyleOption(textStyle, this.textStyle);
            return textStyle;
        }

        private IStyle _getBalloonStyle()
        {
            var balloonStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_buildDefaultBackgroundStyle());
            _OptionUtility._applyDataLabelStyleFromStyleOption(balloonStyle, this.backgroundStyle);
            return balloonStyle;
        }

        /// <summary>
        /// Null until the first refresh.
        /// </summary>
        public override IRectangle? _box() => this._balloonBox;

        /// <summary>
        /// Maps the bottom-centre of the nominal 36 by 36 balloon, the point (18, 36), through the
        /// given matrix. It returns null before the box is known, so callers must handle a label
        /// that has not been refreshed.
        /// </summary>
        public override IPoint? _junction(IMatrix matrix, _PointAttachInfo info)
        {
            if (this._balloonBox == null)
            {
                return null;
            }

            return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(this._balloonWidth() / 2, this._balloonHeight()), null)!;
        }

        /// <summary>
        /// The text block is created lazily from the current text and text style, and is then
        /// reused.
        /// </summary>
        private ITextBlock _getTextBlock()
        {
            if (this._textBlock == null)
            {
                this._textBlock = new _TextBlock(this._text, this._getTextStyle(), TextOverflow.hidden, HAlign.left, VAlign.top, null, null);
            }
            return this._textBlock;
        }

        /// <summary>
        /// Skips layout when nothing changed since the last refresh.
        /// </summary>
        public override void _renderRefresh(IRender render)
        {
            if (this._renderDirty)
            {
                this._refresh(render);
            }
            this._renderDirty = false;
        }

        /// <summary>
        /// The box starts as 0,0,36,36 and grows symmetrically on any side the measured text
        /// overflows. For example, text 50 wide gives left = -(50 - 36) / 2 = -7 and width 50, and
        /// the height is handled the same way. The transform only uses the fixed 36 by 36 size, so
        /// the drawn balloon does not grow with the box.
        /// </summary>
        public override void _refresh(IRender render)
        {
            var balloonWidth = this._balloonWidth();
            var balloonHeight = this._balloonHeight();

            var textViewMetrics = this._getTextBlock()._measure(render, null);
            this._textBlockSize = textViewMetrics._size.clone();

            var textBlockSize = textViewMetrics._size;

            var balloonBox = DrawingFactory.buildRectangle(0, 0, balloonWidth, balloonHeight);

            if (textBlockSize.width > balloonWidth)
            {
                balloonBox.left -= (textBlockSize.width - balloonWidth) / 2;
                balloonBox.width = textBlockSize.width;
            }

            if (textBlockSize.height > balloonHeight)
            {
                balloonBox.top -= (textBlockSize.height - balloonHeight) / 2;
                balloonBox.height = textBlockSize.height;
            }

            this._balloonBox = balloonBox;
            var pathBBox = this._pathBBox();

            // Combines a translation by the negated corner of the path's own bounding box with a
            // scale of 36 over that box's width and height, fitting the path into the 36 by 36
            // area. The inverse is kept for hit testing.
            var transformFromBalloonShape = new Matrix(null);
            transformFromBalloonShape.translate(-pathBBox.left, -pathBBox.top);

            var scaleX = this._balloonWidth() / pathBBox.width;
            var scaleY = this._balloonHeight() / pathBBox.height;

            transformFromBalloonShape.scale(scaleX, scaleY);

            this._transformFromBalloonShape = transformFromBalloonShape;
            this._transformToBalloonShape = transformFromBalloonShape.invert();

            this._renderDirty = false;
        }

        private double _balloonWidth() => 36.0;

        private double _balloonHeight() => 36.0;

        private IPoint _balloonCenter() => DrawingFactory.buildPoint(18, 18);

        private IRectangle _pathBBox()
        {
            var bbox = _OverlayConstants.PathBalloonBBox;

            return DrawingFactory.buildRectangle(ArrayExtension.get<double>(bbox, 0), ArrayExtension.get<double>(bbox, 1), ArrayExtension.get<double>(bbox, 2), ArrayExtension.get<double>(bbox, 3));
        }

        /// <summary>
        /// Nothing is drawn until a refresh has built the transform, which also guarantees
        /// _textBlockSize is set when it is read below.
        /// </summary>
        public override void _draw(IRender render)
        {
            if (this._transformFromBalloonShape == null)
            {
                return;
            }

            render.beginTransform();

            var path = _PathBuilder._defaultPathBuilder._buildPathFromExpression(
                "M0,36C0,16.117766 16.117766,0 36,0C55.882233,0 72,16.117766 72,36C72,44.574705 68.996872,54.419098 60,68L48,83.39398C48,83.39398 39,71 36,71 33,71 24,83 24,83L12,68C4.6975212,57.982052 0,46.420934 0,36z"
                );

            render.drawPath(path, PathFillType.nonZero, LineCap.butt, LineJoin.miter, null, this._transformFromBalloonShape);

            // The text rectangle is centred on (18, 18). For example, text measuring 20 by 10
            // gives the rectangle 8, 13, 20, 10.
            var textOffset = this._balloonCenter();
            var textRectangle = DrawingFactory.buildRectangle(
                textOffset.x - this._textBlockSize.width / 2,
                textOffset.y - this._textBlockSize.height / 2,
                this._textBlockSize.width,
                this._textBlockSize.height);

            // The transform is restored before the balloon style is applied and the text shapes
            // are drawn, so the text uses untransformed coordinates.
            render.restoreTransform();

            _StyleUtility._applyAllStyle(render, this._getBalloonStyle());

            var graphicsShapes = this._getTextBlock()._buildGraphicsShapes(textRectangle);
            foreach (var graphicsShape in graphicsShapes)
            {
                graphicsShape._draw(render);
            }
        }
        /// <summary>
        /// The cheap box test runs first, with left and top inclusive and right and bottom
        /// exclusive. Only points inside the box are mapped back into path coordinates by the
        /// inverse transform and tested against the actual balloon outline.
        /// </summary>
        public override bool _contain(IPoint pt)
        {
            var box = this._box();
            if (box == null || !(pt.x >= box.left))
            {
                return false;
            }

            if (!(pt.y >= box.top) || !(pt.y < box.bottom) || !(pt.x < box.right))
            {
                return false;
            }

            var ptOnPath = _MatrixUtility._transformPoint(this._transformToBalloonShape!, pt, null);
            return base._contain(ptOnPath);
        }
    }
}
