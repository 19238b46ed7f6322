/*
 * Base view for a chart data label that draws one piece of text, optionally rotated about a point,
 * through a lazily created text view. Subclasses supply the overflow mode, alignment, style and
 * stroke colour; this class caches the style, a cloned text style and the text view on first use.
 * Measuring, layout and drawing each wrap their work in beginTransform/restoreTransform and clear
 * the render's text style first. The text view's rectangle, turned by the stored text angle,
 * serves as the label's shape for hit testing, overlap checks and the shapes list.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
  public abstract class _BaseDataLabelView<TOwnerView, TOption> : _BaseView<TOwnerView>, IDataLabelView, IView, IQueryInterface, IOverlapLabelView, ILabelView, IViewWithHitTest, IDataLabelModel, IViewModel, IModel, IShapeModel where TOwnerView : class, IView, IViewModel where TOption : class, IDataLabelOption {
    protected abstract TextOverflow _textOverflow();

    public _BaseDataLabelView(TOwnerView ownerView, IDataLabelContent content, TOption option) : base(ownerView) {
      this.__text = content.text;
      this._option = option;
    }

    private ITextView _textView_;
    protected readonly TOption _option;
    public IPoint _startPoint { get; set; }

    public IPoint _endPoint { get; set; }

    public string __text { get; private set; }

    protected abstract Nullable<HAlign> _textAlignment();

    protected abstract IStyle _createStyle();

    protected abstract IColor _defaultStrokeColor();

    public void _layoutLabel(IRender render, IRenderContext context) {
    }

    public _RectangleShape _rectangleShape() {
      return this._rotatedRectangle();
    }

    private Nullable<Double> _textAngle;

    public Nullable<Double> _getTextAngle() {
      return _textAngle;
    }

    public void _setTextAngle(Nullable<Double> value) {
      _textAngle = value;
    }

    private IPoint _textLocation;

    public IPoint _getTextLocation() {
      return _textLocation;
    }

    public void _setTextLocation(IPoint value) {
      _textLocation = value;
    }

    /// <summary>
    /// Takes the text view's rectangle, uses its centre, width and height, and applies the stored
    /// angle, or 0 when no angle has been set.
    /// </summary>
    public _RectangleShape _rotatedRectangle() {
      var rect = this._textView()._getRectangle();
      
      return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, _Utility._toNonNullNumber(this._getTextAngle(), 0));

    }

    public IRectangleShape _getRotatedRectangle() {
      return this._rotatedRectangle();
    }

    IStyle _style_;
    protected virtual HAlign _hAlign() {
      return HAlign.left;
    }

    /// <summary>
    /// The style is created once by the subclass and cached, so later calls return the same object.
    /// </summary>
    protected IStyle _style() {
      if (this._style_ == null) {
        this._style_ = this._createStyle();
      }

      return this._style_;
    }

    IStyle _textStyle_;

    /// <summary>
    /// The text style is the object returned by _cloneOf for the shared style and is cached after
    /// the first call.
    /// </summary>
    IStyle _createTextStyle() {
      if (this._textStyle_ == null) {
        var style = _StyleCloneMaker._styleCloneMaker._cloneOf(this._style());
        this._textStyle_ = style;
      }
      return this._textStyle_;
    }

    /// <summary>
    /// Uses a fixed padding of 2 on each of the four sides.
    /// </summary>
    protected IPaddingOption _paddings() {
      var p = 2.0;
      return _PaddingUtility._buildPadding(p, p, p, p);
    }



    /// <summary>
    /// The text view is built on the first call and then reused. Text, overflow mode, padding,
    /// alignment and styles are read only at that moment, so later changes to them do not reach an
    /// existing text view.
    /// </summary>
    public ITextView _textView() {
      if (this._textView_ == null) {
        this._textView_ = new _TextView(this, this.__text, this._textOverflow(), this._paddings(), this._hAlign(), VAlign.top, this._style(), this._createTextStyle(), this._textAlignment(), null);
      }

      return this._textView_;
    }

    /// <summary>
    /// Clearing the text style inside a saved transform means the measurement does not depend on
    /// style or transform left on the render by earlier drawing, and that state is restored
    /// afterwards.
    /// </summary>
    public virtual IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize) {
      render.beginTransform();
      _StyleUtility._clearTextStyle(render);
      var result = this._textView()._measure(render, suggestedSize);
      render.restoreTransform();
      return result;
    }

    protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
      this._textView()._layout(render, rectangle, context);
    }

    public virtual void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
      render.beginTransform();
      _StyleUtility._clearTextStyle(render);
      this._layoutContent(render, rectangle, context);
      render.restoreTransform();
    }

    /// <summary>
    /// Rotation needs both an angle and a location. When the cosine of the angle is negative, the
    /// text is turned by angle − π instead. For example, an angle of 2.5 becomes about −0.64, so
    /// the text does not read upside down.
    /// </summary>
    protected override void _drawView(IRender render, IRenderContext context) {
      render.beginTransform();
      _StyleUtility._clearTextStyle(render);
      var angle = this._getTextAngle();
      var location = this._getTextLocation();


      bool isSanityOfNegativeValue = false;
      if (TypeScript.Math.cos(angle) < 0) {
        isSanityOfNegativeValue = true;
      }

      IMatrix matrix = null;
      if (angle != null) {
        if (location != null) {
          if (isSanityOfNegativeValue) {
            matrix = _MatrixUtility._buildRotateMatrix(angle.Value - TypeScript.Math.PI, location);
          } else if (angle != 0) {
            matrix = _MatrixUtility._buildRotateMatrix(angle.Value, location);
          }
        }
      }
      // The matrix is assigned on every draw, so a null value clears any rotation set during an
      // earlier draw.
      this._textView()._transform = matrix;

      this._textView()._render(render, context);
      render.restoreTransform();
    }

    /// <summary>
    /// Only labels on the requested z level take part. A hit inside the rotated rectangle yields a
    /// result with this view as the model, which is returned when no prediction is given or when
    /// the prediction's predicate accepts it.
    /// </summary>
    public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
      if (this._zLevel != currentZLevel) {
        return null;
      }

      var shape = this._rotatedRectangle();
      if (shape != null) {
        if (_ShapeUtil._shapeContainsPoint(shape, point)) {
          var result = new HitTestResult(point, this, this, Options.ElementType.dataLabel);
          if (prediction != null) {
            if (prediction == null || prediction.predicate(result)) {
              return result;
            }
            else { return null; }

          } else {
            return result;
          }
        }
      }

      return null;
    }

    Nullable<Boolean> _overlap;
    public Nullable<Boolean> _getOverlap() {
      return _overlap;
    }

    public void _setOverlap(Nullable<Boolean> value) {
      _overlap = value;
    }

    public string _getText() {
      return this.__text;
    }

    /// <summary>
    /// Shifts the left and top of the rectangle object returned by the text view in place. The
    /// width and height are left unchanged.
    /// </summary>
    public void _translate(Double dx, Double dy) {
      var rect = this._textView()._getRectangle();
      rect.left = rect.left + dx;
      rect.top = rect.top + dy;
    }

    /// <summary>
    /// The label counts as visible only when its owner view is also visible.
    /// </summary>
    public override bool _isVisible() {
      if (!this._owner._isVisible()) {
        return false;
      }

      return base._isVisible();
    }

    public string text {
      get {
        return this.__text;
      }
    }

    public bool visible {
      get {
        return this._visible;
      }
      set {
        this._visible = value;
      }
    }

    public IViewModel parent {
      get {
        return this._owner;
      }
    }

    public Options.ElementType type {
      get {
        return Options.ElementType.dataLabel;
      }
    }

    /// <summary>
    /// A new single-element list is built on each read, so the shape reflects the current text
    /// rectangle and angle.
    /// </summary>
    public List<IShape> shapes {
      get {
        return new List<IShape> { this._rotatedRectangle() };
      }
    }

    /// <summary>
    /// Both label interface names resolve to this view. Any other name is passed on to the base
    /// view.
    /// </summary>
    public override IQueryInterface queryInterface(string name) {
      switch (name) {
        case "IDataLabelView":
        case "IOverlapLabelView":
          return this;
        default:
          return base.queryInterface(name);
      }
    }
  }
}
