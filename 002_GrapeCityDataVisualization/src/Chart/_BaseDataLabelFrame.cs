/*
 * Wraps a data-point label as an annotation that can be laid out, drawn, hit-tested, moved and
 * checked for overlap. Text always comes from the supplied LabelGetter delegate rather than being
 * stored. The label's rectangle is rebuilt only when the current layout matrix changes. The matrix
 * is set by the layout that _layoutLabel starts, so position, _getRotatedRectangle and _translate
 * only have real geometry after that call. Before then, _getRotatedRectangle returns a zero-sized
 * rectangle and _translate does nothing.
 */
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataLabelFrame<TShape> : _TemplateAnnotation<TShape>, IDataLabelFrame, IDataLabelView, IView, IQueryInterface, IOverlapLabelView, ILabelView, IViewWithHitTest, ISupportTranslateLabelView, IDataLabelModel, IViewModel, IModel where TShape : class, ILabelShapePrototype
    {
        /// <summary>
        /// Overlap state is nullable and starts as false, not null. Overlap-resolution code reads
        /// and writes it through _getOverlap and _setOverlap.
        /// </summary>
        private System.Nullable<bool> _overlapped = new bool?(false);
        private readonly IStyleOption _lineOption;
        private readonly LabelGetter _labelGetter;
        protected readonly IView _ownerView;
        /// <summary>
        /// Key of the matrix that _cachedShape was built from, made by _matrixIdentify. Setting it
        /// to null forces the next _rectangleShape call to rebuild the shape.
        /// </summary>
        private string _cachedMatrixKey;
        private _RectangleShape _cachedShape;
        private IMatrix _transformValue = null;
        private bool _visibleValue = true;
        private int _zLevelValue = 0;
        private int _zIndexValue = 0;
        /// <summary>
        /// The base annotation receives three null values, so its own size and offset settings are
        /// left unset.
        /// </summary>
        public _BaseDataLabelFrame(IView ownerView, LabelGetter labelGetter, IStyleOption lineOpion) : base(default(System.Nullable<double>), default(System.Nullable<double>), default(System.Nullable<double>))
        {
            _ownerView = ownerView;
            _labelGetter = labelGetter;
            _lineOption = lineOpion;
        }
        public ILabelShapePrototype _labelShape()
        {
            var contentView = (ILabelShapePrototype)_getContent();
            return contentView;
        }
        public IPoint _lineStart()
        {
            return _start;
        }
        public IPoint position
        {
            get
            {
                _RectangleShape rect = _rectangleShape();
                if (rect != null)
                {
                    return rect.center;
                }
                return null;
            }
        }
        public string text
        {
            get
            {
                return _labelGetter();
            }
        }
        public virtual IViewModel parent
        {
            get
            {
                return null;
            }
        }
        public GrapeCity.DataVisualization.Options.ElementType type
        {
            get
            {
                return GrapeCity.DataVisualization.Options.ElementType.DataPointLabel;
            }
        }
        /// <summary>
        /// Returns null until a matrix exists. Otherwise _toShape runs only when the matrix values
        /// differ from those the cached shape was made with, so repeated reads during rendering and
        /// overlap checks reuse one shape.
        /// </summary>
        public _RectangleShape _rectangleShape()
        {
            if (_matrix != null)
            {
                string identify = _matrixIdentify(_matrix);
                if (identify != _cachedMatrixKey)
                {
                    _cachedMatrixKey = identify;
                    _cachedShape = _toShape();
                }
                return _cachedShape;
            }
            return null;
        }
        protected virtual IColor _defaultStrokeColor()
        {
            return null;
        }
        /// <summary>
        /// Does nothing when no line option was given, so _connectingLineStyle stays null and no
        /// connecting line is turned on. The option's stroke colour is replaced by
        /// _defaultStrokeColor, which is null here unless a subclass overrides it. Only stroke
        /// opacity, stroke colour (as a CSS string) and stroke width are kept in the final style.
        /// </summary>
        private void _buildConnectingLineStyle()
        {
            IStyle lineStyle = new _Style();
            if (_lineOption != null)
            {
                _OptionUtility._applyLineStyleFromStyleOption(lineStyle, _lineOption);
                lineStyle.stroke = _defaultStrokeColor();
                lineStyle = _StyleUtility._buildStyle(strokeOpacity: lineStyle.strokeOpacity, stroke: _ColorUtility._toCssString(lineStyle.stroke), strokeWidth: lineStyle.strokeWidth);
                _connectingLineStyle = lineStyle;
            }
        }
        private IStyle _connectingLineStyle;
        protected override IStyle _getConnectLineStyle()
        {
            return _connectingLineStyle;
        }
        /// <summary>
        /// Clearing the cache key after layout makes the next rectangle request use the new matrix,
        /// even if its values match the old key.
        /// </summary>
        public virtual void _layoutLabel(IRender render, IRenderContext context)
        {
            _layout(render, context);
            _cachedMatrixKey = null;
            _buildConnectingLineStyle();
            if (_connectingLineStyle != null)
            {
                showConnectingLine = true;
            }
        }
        /// <summary>
        /// Draws only when an attachment agent exists, the render context allows labels, and
        /// _isVisible is true. Styles are applied inside the beginTransform/restoreTransform pair,
        /// so they are undone before _afterRender runs.
        /// </summary>
        public override void _render(IRender render, IRenderContext context)
        {
            if (_attachmentAgent() != null)
            {
                if (context._renderLabel)
                {
                    if (_isVisible())
                    {
                        _beforeRender(render, context);
                        render.beginTransform();
                        _applyStyle(render);
                        _StyleUtility._applyAllStyle(render, _annotationStyle());
                        _renderAnnotation(render, context);
                        render.restoreTransform();
                        _afterRender(render, context);
                    }
                }
            }
        }
        /// <summary>
        /// Labels on another z level never match. A non-null prediction can still reject a hit by
        /// returning false.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            if (_contains(point.x, point.y))
            {
                IHitTestResult hitTestResult = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.DataPointLabel, null);
                if (prediction != null)
                {
                    if (prediction.predicate(hitTestResult) == false)
                    {
                        return null;
                    }
                }
                return hitTestResult;
            }
            return null;
        }
        public bool visible { get { return _visible; } set { _visible = value; } }
        public IMatrix _transform { get { return _transformValue; } set { _transformValue = value; } }
        public bool _visible { get { return _visibleValue; } set { _visibleValue = value; } }
        public int _zLevel { get { return _zLevelValue; } set { _zLevelValue = value; } }
        public int _zIndex { get { return _zIndexValue; } set { _zIndexValue = value; } }
        /// <summary>
        /// Concatenates the matrix values with no separator to form the cache key.
        /// </summary>
        public string _matrixIdentify(IMatrix matrix)
        {
            return ArrayExtension.join<double>(matrix.values, "");
        }
        public System.Nullable<bool> _getOverlap()
        {
            return _overlapped;
        }
        public void _setOverlap(System.Nullable<bool> value)
        {
            _overlapped = value;
        }
        public IRectangleShape _getRotatedRectangle()
        {
            // A zero-sized rectangle is returned instead of null, so callers can measure an unlaid
            // label without a null check.
            return (IRectangleShape)_rectangleShape() ?? new _RectangleShape(0, 0, 0, 0, 0);
        }
        public string _getText()
        {
            return _labelGetter();
        }
        /// <summary>
        /// Moves the label by shifting its anchored connection point by (dx, dy) and laying it out
        /// again with the changed transform. When there is no matrix, the call does nothing.
        /// </summary>
        public void _translate(double dx, double dy)
        {
            if (_matrix != null)
            {
                var transform = _getMatrixTransformInfo() as IAnchoredTransformInfo;
                IPoint connectionPoint = transform._getConnectionPoint();
                transform._setConnectionPoint(connectionPoint.x + dx, connectionPoint.y + dy);
                _layoutWithTransfromInfo(transform);
            }
        }
        public IView _getOwnerView()
        {
            return _ownerView;
        }
        public virtual bool _isVisible()
        {
            return _visible;
        }
        public override IQueryInterface queryInterface(string name)
        {
            if (name == dq.j("", 60813))
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
