/*
 * Data-label frame that supplies its text through a LabelGetter delegate, can optionally draw a
 * connecting line styled from a style option, and answers hit tests and overlap queries for
 * layout. _layoutLabel is the entry point before drawing: it runs the base layout, clears the
 * shape cache key and rebuilds the connector style. _render then draws only when the label is
 * attached, enabled by the context and visible. _rectangleShape, position and _getRotatedRectangle
 * read a shape cached per matrix, and _translate moves the label by shifting its connection point
 * and laying it out again.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 标签框元素。
    /// </summary>
    public abstract class _BaseDataLabelFrame<TShape>:_TemplateAnnotation<TShape>,IDataLabelFrame, IDataLabelModel where TShape : class, ILabelShapePrototype
    {
        private IStyle _style;
        /// <summary>
        /// Nullable, so _setOverlap can store true, false or null. It starts as false.
        /// </summary>
        private bool? _overlap = false;
        /// <summary>
        /// When this is null, _buildStyle leaves _style unset, so _layoutLabel never turns on the
        /// connecting line.
        /// </summary>
        private readonly Options.IStyleOption _lineOpion;
        private readonly LabelGetter _labelGetter;
        protected readonly IView _ownerView;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="ownerView">所属视图。</param>
        /// <param name="labelGetter">标签文本。</param>
        /// <param name="lineOpion">标签框样式。</param>
        public _BaseDataLabelFrame(IView ownerView, LabelGetter labelGetter, Options.IStyleOption lineOpion)
        {
            // These assignments repeat the backing-field initializers below, so a new frame starts
            // visible, untransformed, and at zLevel and zIndex 0.
            _visible = true;
            _transform = null;
            _zLevel = 0;
            _zIndex = 0;
            _ownerView = ownerView;
            _labelGetter = labelGetter;
            _lineOpion = lineOpion;
        }
        /// <summary>
        /// 返回DataLabel的_labelShape。
        /// </summary>
        public ILabelShapePrototype _labelShape() {
            // 认为标签框的_getConent一定返回ILabelShapePrototype类型。
            return (ILabelShapePrototype)_getContent();
        }
        /// <summary>
        /// 返回标签框起始点。
        /// </summary>
        public new IPoint _lineStart() {
            // Declared with new, so this hides the base member instead of overriding it and just
            // returns the stored _start point.
            return _start;
        }
        public IPoint position {
            get {
                // position is null until a matrix exists; otherwise it is the center of the cached
                // rectangle.
                var rect = _rectangleShape();
                if (rect != null) {
                    return rect.center;
                }
                return null;
            }
        }
        /// <summary>
        /// Cache key and cached shape for _rectangleShape; _layoutLabel resets the key.
        /// </summary>
        private string _matrixId;
        private _RectangleShape _matrixShape;
        public _RectangleShape _rectangleShape() {
            if (_matrix != null) {
                // The key joins the matrix values with no separator. For example, values
                // 1,0,0,1,5,6 give "100156". _toShape runs again only when this key differs from
                // the stored one.
                var id = _matrixIdentify(_matrix);
                if (id != _matrixId) {
                    _matrixId = id;
                    _matrixShape = _toShape();
                }
                return _matrixShape;
            }
            return null;
        }
        /// <summary>
        /// Subclasses may override this to give the connector a default stroke color.
        /// </summary>
        protected virtual IColor _defaultStrokeColor() {
            return null;
        }
        private void _buildStyle() {
            if (_lineOpion != null) {
                var style = _StyleUtility._buildStyle();
                // The default stroke is set before the option is applied, so a line style in the
                // option can override it.
                style.stroke = _defaultStrokeColor();
                _OptionUtility._applyLineStyleFromStyleOption(style, _lineOpion);
                _style = style;
            }
        }
        /// <summary>
        /// 标签连线样式。
        /// </summary>
        protected override IStyle _getConnectLineStyle()
        {
            return _style;
        }
        /// <summary>
        /// 布局。
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        public virtual void _layoutLabel(IRender render, IRenderContext context) {
            _layout(render, context);
            // Clearing the key makes the next _rectangleShape call rebuild the shape after layout,
            // even if the matrix values did not change.
            _matrixId = null;
            _buildStyle();
            if (_style != null) {
                // The connecting line is only ever switched on here, never off.
                showConnectingLine = true;
            }
        }
        /// <summary>
        /// 渲染。
        /// </summary>
        public override void _render(IRender render, IRenderContext context)
        {
            // Rendering is skipped if there is no attachment agent, if the context disables
            // labels, or if _isVisible is false.
            if (_attachmentAgent() == null || !context._renderLabel || !_isVisible()) return;

            _beforeRender(render, context);
            // Style application and annotation drawing are bracketed between beginTransform and
            // restoreTransform.
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, _annotationStyle());
            _applyStyle(render);
            _renderAnnotation(render, context);
            render.restoreTransform();
            _afterRender(render, context);
        }
        /// <summary>
        /// 测试给定点是否在当前对象内，并返回要求返回的测试结果。
        /// </summary>
        /// <param name="point">位置点。</param>
        /// <param name="currentZLevel">当前视图的zLevel。</param>
        /// <param name="prediction">判断条件，如果为null，则认为点击的任何可见对象都符合要求。</param> 
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only labels on the caller's zLevel can be hit.
            if (_zLevel != currentZLevel) return null;
            if (_contain(point)) {
                var result = new HitTestResult(point, this, this, Options.ElementType.DataPointLabel);
                // A null prediction accepts any hit; otherwise a failed predicate returns null, as
                // if there were no hit.
                if (prediction != null && !(prediction.predicate(result))) return null;
                return result;
            }
            return null;
        }
        // IViewModel 接口实现
        /// <summary>
        /// 可见性。
        /// </summary>
        public bool visible {
            get {
                return _visible;
            }
            set {
                _visible = value;
            }
        }
        /// <summary>
        /// 父容器。
        /// </summary>
        public virtual IViewModel parent {
            // Always null here; subclasses may override it.
            get { return null; }
        }
        // IModel 接口实现
        /// <summary>
        /// 类型。
        /// </summary>
        public Options.ElementType type {
            get { return Options.ElementType.DataPointLabel; }
        }
        /// <summary>
        /// 文本。
        /// </summary>
        public string text {
            get {
                // The getter is called on every read, so the text is never cached.
                return _labelGetter();
            }
        }
        /// <summary>
        /// 矩阵标记。
        /// </summary>
        /// <param name="matrix"></param>
        public string _matrixIdentify(IMatrix matrix) {
            return TypeScript.ArrayExtension.join<double>(matrix.values, "");
        }
        /// <summary>
        /// 返回重叠状态。
        /// </summary>
        /// <returns></returns>
        public bool? _getOverlap() {
            return _overlap;
        }
        /// <summary>
        /// 设置重叠状态。
        /// </summary>
        /// <param name="value"></param>
        public void _setOverlap(bool? value) {
            _overlap = value;
        }
        /// <summary>
        /// 返回旋转后的矩形。
        /// </summary>
        /// <returns></returns>
        public IRectangleShape _getRotatedRectangle() {
            var rect = _rectangleShape();
            if (rect != null) return rect;
            // Returns a zero-size rectangle instead of null when there is no matrix.
            return new _RectangleShape(0, 0, 0, 0, 0);
        }
        /// <summary>
        /// 返回标签文本。注意会受到格式化的影响。
        /// </summary>
        /// <returns></returns>
        public string _getText() {
            return _labelGetter();
        }
        /// <summary>
        /// 标签位置偏移。
        /// </summary>
        /// <param name="dx">x方向偏移量。</param>
        /// <param name="dy">y方向偏移量。</param>
        public void _translate(double dx, double dy) {
            // Does nothing before a matrix exists. Otherwise it shifts the anchored connection
            // point; for example, (10,20) with dx 3 and dy -2 becomes (13,18). It then lays the
            // label out again from that transform info.
            if (_matrix != null) {
                var transformInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
                var connectPoint = transformInfo._getConnectionPoint();
                transformInfo._setConnectionPoint(connectPoint.x + dx, connectPoint.y + dy);
                _layoutWithTransfromInfo(transformInfo);
            }
        }
        private IMatrix _transformField;
        public IMatrix _transform {
            get {
                return _transformField;
            }
            set {
                _transformField = value;
            }
        }
        private bool _visibleField = true;
        public bool _visible {
            get {
                return _visibleField;
            }
            set {
                _visibleField = value;
            }
        }
        private int _zLevelField = 0;
        public int _zLevel {
            get {
                return _zLevelField;
            }
            set {
                _zLevelField = value;
            }
        }
        private int _zIndexField = 0;
        public int _zIndex {
            get {
                return _zIndexField;
            }
            set {
                _zIndexField = value;
            }
        }
        public IView _getOwnerView() {
            return _ownerView;
        }
        /// <summary>
        /// _render checks visibility through this virtual method, so subclasses can add conditions.
        /// </summary>
        public virtual bool _isVisible() {
            return _visible;
        }
        public override IQueryInterface queryInterface(string name)
        {
            // A name lookup for "_BaseDataLabelFrame" returns this instance; any other name goes
            // to the base class.
            if (name == "_BaseDataLabelFrame") {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
