/*
 * Provides the shared behaviour of data label views, which show one text string from the label
 * content using a typed label option. The text view, its style and a cloned copy of that style are
 * each built on first use and then reused. Measuring, layout and drawing run inside a
 * begin/restore transform pair with the text style cleared first. The text angle and location set
 * from outside drive both the drawing rotation and the rotated rectangle used for hit testing,
 * overlap checks and the shapes list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataLabelView<TOwnerView, TOption> : _BaseView<TOwnerView>, IDataLabelView, IOverlapLabelView, IDataLabelModel, IViewModel where TOwnerView : IView, IViewModel where TOption : IDataLabelOption
    {
        /// <summary>
        /// The text is copied from the content once here and is never read from the content again.
        /// </summary>
        public _BaseDataLabelView(TOwnerView ownerView, IDataLabelContent content, TOption option) : base(ownerView)
        {
            this.__text = content.text;
            this.__option = option;
        }

        /// <summary>
        /// Start and end points are only stored here; nothing in this class reads them.
        /// </summary>
        private IPoint _startPointValue;
        public IPoint _startPoint
        {
            get
            {
                return this._startPointValue;
            }

            set
            {
                this._startPointValue = value;
            }
        }

        private IPoint _endPointValue;
        public IPoint _endPoint
        {
            get
            {
                return this._endPointValue;
            }

            set
            {
                this._endPointValue = value;
            }
        }

        public TOption __option
        {
            get;
            private set;
        }

        public string __text
        {
            get;
            private set;
        }

        public void _layoutLabel(IRender render, IRenderContext context)
        {
            this._layout(render, null, context);
        }

        public _RectangleShape _rectangleShape()
        {
            return this._rotatedRectangle();
        }

        /// <summary>
        /// Text angle, location and overlap flag stay null until a caller sets them.
        /// </summary>
        private double? _textAngle;
        public double? _getTextAngle()
        {
            return this._textAngle;
        }

        public void _setTextAngle(double? value)
        {
            this._textAngle = value;
        }

        private IPoint _textLocation;
        public IPoint _getTextLocation()
        {
            return this._textLocation;
        }

        public void _setTextLocation(IPoint value)
        {
            this._textLocation = value;
        }

        public _RectangleShape _rotatedRectangle()
        {
            var rect = this._textView()._getRectangle();
            var cx = rect.center.x;
            var cy = rect.center.y;
            var width = rect.width;
            var height = rect.height;

            // A null text angle gives an unrotated rectangle around the text view's rectangle,
            // with the same center and size.
            return new _RectangleShape(cx, cy, width, height, this._getTextAngle() == null ? 0 : this._getTextAngle().Value);
        }

        public IRectangleShape _getRotatedRectangle()
        {
            return this._rotatedRectangle();
        }

        private IStyle _textStyle;

        protected abstract TextOverflow _textOverflow();

        protected virtual HAlign _hAlign()
        {
            return HAlign.Left;
        }

        protected abstract HAlign? _textAlignment();

        /// <summary>
        /// Created once by the subclass and cached, so later calls return the same style instance.
        /// </summary>
        protected IStyle _style()
        {
            if (this._textStyle == null)
            {
                this._textStyle = this._createStyle();
            }
            return this._textStyle;
        }

        protected abstract IStyle _createStyle();

        protected abstract IColor _defaultStrokeColor();

        private IStyle _aTextStyle;
        /// <summary>
        /// The clone is made from the cached style, so both are passed to the text view as separate
        /// instances.
        /// </summary>
        private IStyle _aTextStyle02()
        {
            if (this._aTextStyle == null)
            {
                var cloneStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(this._style());
                this._aTextStyle = cloneStyle;
            }
            return this._aTextStyle;
        }

        protected IPaddingOption _paddings()
        {
            // Every label gets a uniform padding of 24 on all four sides.
            var pad = 24.0;

            return _PaddingUtility._buildPadding(pad, pad, pad, pad);
        }

        private ITextView _aText;

        public ITextView _textView()
        {
            if (this._aText == null)
            {
                // The text view is built once from the text, overflow mode, padding, alignments
                // and styles as they are at the first call, with vertical alignment fixed to the
                // middle.
                this._aText = new _TextView(this, this.__text, this._textOverflow(), this._paddings(), this._hAlign(), VAlign.Middle, this._style(), this._aTextStyle02(), this._textAlignment(),null);
            }
            return this._aText;
        }

        public virtual IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // The transform is saved and restored around measuring so that clearing the text style
            // does not leak into later rendering.
            render.beginTransform();
            _StyleUtility._clearTextStyle(render);
            var metrics = this._textView()._measure(render, suggestedSize);
            render.restoreTransform();
            return metrics;
        }

        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._textView()._layout(render, rectangle, context);
        }

        public virtual void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._clearTextStyle(render);

            this._layoutContent(render, rectangle, context);
            render.restoreTransform();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();

            var textLocation = this._getTextLocation();
            var textAngle = this._getTextAngle();

            _StyleUtility._clearTextStyle(render);

            // When the angle's cosine is negative, the text would read upside down, so it is
            // turned by half a turn. For example, an angle of 3π/4 is drawn as -π/4 around the
            // text location.
            var _forceReverse = false;
            if (GrapeCity.DataVisualization.TypeScript.Math.cos(textAngle) < 0)
            {
                _forceReverse = true;
            }

            // With no angle or no location the matrix stays null and the text is drawn without
            // rotation.
            IMatrix matrix = null;
            if (textAngle != null && textLocation != null)
            {
                if (_forceReverse)
                {

                    matrix = _MatrixUtility._buildRotateMatrix(textAngle.Value - GrapeCity.DataVisualization.TypeScript.Math.PI, textLocation);
                }
                else
                {
                    // An angle of exactly 0 needs no rotation, so the matrix stays null.
                    if (textAngle != 0)
                    {
                        matrix = _MatrixUtility._buildRotateMatrix(textAngle.Value, textLocation);
                    }
                }
               
            
            }

            
            // The matrix is assigned on each draw, so a null here clears any rotation left from an
            // earlier draw.
            this._textView()._transform = matrix;
            this._textView()._render(render, context);
            render.restoreTransform();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only views on the z level being tested can be hit.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            var rotatedRectangle = this._rotatedRectangle();
            if (rotatedRectangle != null)
            {
                if (_ShapeUtil._shapeContainsPoint(rotatedRectangle, point))
                {
                    // A hit always reports the label itself as both model and element, typed as a
                    // data point label.
                    var result = new HitTestResult(point, this, this, Options.ElementType.DataPointLabel);
                    if (prediction != null)
                    {
                        // If the prediction rejects the hit, null is returned and the base test is
                        // skipped.
                        if (prediction == null || !prediction.predicate(result))
                        {
                            return null;
                        }
                    }
                    return result;
                }
            }
            // Reached only when the point lies outside the label's rotated rectangle.
            return base._hitTest(point, currentZLevel, prediction);
        }

        private bool? _overlap;
        public bool? _getOverlap()
        {
            return this._overlap;
        }

        public void _setOverlap(bool? value)
        {
            this._overlap = value;
        }

        public string _getText()
        {
            return __text;
        }

        public void _translate(double dx, double dy)
        {
            var textView = this._textView();
            var rect = textView._getRectangle();
            // The shift is applied to the text view's rectangle; the stored text location and
            // angle are left unchanged.
            rect.left += dx;
            rect.top += dy;

        }

        public override bool _isVisible()
        {
            // A label counts as hidden whenever its owner view is hidden, whatever its own flag
            // says.
            if (!this._owner._isVisible())
            {
                return false;
            }
            return base._isVisible();
        }

        public string text => __text;

        public bool visible { get => this._visible; set => this._visible = value; }

        public IViewModel parent => (IViewModel)this._owner;

        public Options.ElementType type => Options.ElementType.DataPointLabel;

        /// <summary>
        /// Each read builds a new list holding one freshly computed rotated rectangle.
        /// </summary>
        public List<IShape> shapes => new List<IShape>() { this._rotatedRectangle() };

        public override IQueryInterface queryInterface(string name)
        {
            // Both label interfaces resolve to this view; any other name is passed to the base
            // class.
            if (name == nameof(IDataLabelView) || name == nameof(IOverlapLabelView))
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
