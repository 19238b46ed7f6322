/*
 * Base for chart annotations, which stay inactive until an attachment agent is bound: layout and
 * render both do nothing without one. Layout and render call the same sequence of protected hooks,
 * which subclasses override to place and draw the shape. The effective style is built lazily and
 * cached, and setting a custom style drops the cache. Offsets shift a computed anchor point along
 * two direction vectors.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 注解
    /// </summary>
    public abstract class _Annotation<TTransformInfo> : IAnnotation, IQueryInterface
        where TTransformInfo : ITransformInfo
    {
        /// <summary>
        /// 强调元素X偏移
        /// </summary>
        private double _xOffset;

        /// <summary>
        /// 强调元素Y偏移
        /// </summary>
        private double _yOffset;

        /// <summary>
        /// AnnotationStyle
        /// </summary>
        private IStyle _generatedAnnotationStyle;

        /// <summary>
        /// 注解样式
        /// </summary>
        private IStyle _annotationStyleStore;

        /// <summary>
        /// 元素关联
        /// </summary>
        private IAttachmentAgent _currentAttachmentAgent;

        /// <summary>
        /// 元素在注解中的坐标变换信息
        /// </summary>
        protected ITransformInfo _transformInfo;

        /// <summary>
        /// construct
        /// </summary>
        public _Annotation()
        {
            // Offsets start at zero, so _calcPos returns the anchor point unchanged until they are
            // set.
            xOffset = 0;
            yOffset = 0;
            _transformInfo = null;
        }

        /// <summary>
        /// IAnnotation clone
        /// </summary>
        public abstract IAnnotation _clone();

        /// <summary>
        /// The default is false, so a subclass must override this for its outline to be hit-tested.
        /// </summary>
        public virtual bool _containStroke(IPoint p) { return false; }

        /// <summary>
        /// is contains point
        /// </summary>
        public virtual bool _contain(IPoint p) { return false; }

        /// <summary>
        /// Wraps the coordinates in a point and defers to _contain, so overriding _contain alone
        /// also covers this overload.
        /// </summary>
        public virtual bool _contains(double x, double y) { return _contain(DrawingFactory.buildPoint(x, y)); }

        /// <summary>
        /// bind
        /// </summary>
        public virtual IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager) { return null; }

        public IAttachmentAgent _attachmentAgent() { return _currentAttachmentAgent; }
        /// <summary>
        /// Whatever agent is stored here is the switch for layout and rendering: null turns both
        /// off.
        /// </summary>
        public void _bindAttachmentAgent(IAttachmentAgent agent) { _currentAttachmentAgent = agent; }

        /// <summary>
        /// destruct this object
        /// </summary>
        public void _destruct()
        {
            // Clearing the agent makes later _layout and _render calls return without doing
            // anything.
            _currentAttachmentAgent = null;
        }

        /// <summary>
        /// layout
        /// </summary>
        protected virtual void _beforeLayout(IRender render, IRenderContext context) { }
        protected virtual void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context) { }
        protected virtual void _renderAnnotation(IRender render, IRenderContext context) { }
        /// <summary>
        /// The hooks run in a fixed order: prepare, place the shape against the agent, then apply
        /// the style.
        /// </summary>
        public void _layout(IRender render, IRenderContext context)
        {
            if (_currentAttachmentAgent != null)
            {
                _beforeLayout(render, context);

                _layoutAnnotation(render, _currentAttachmentAgent, context);

                _applyStyle(render);

                _StyleUtility._applyAllStyle(render, _annotationStyle());

                render.beginTransform();

                render.restoreTransform();
            }
        }

        /// <summary>
        /// render
        /// </summary>
        protected virtual void _beforeRender(IRender render, IRenderContext context) { }
        /// <summary>
        /// Draws the annotation between a matching begin and restore of the render transform, so
        /// hook output is held inside that transform state.
        /// </summary>
        public virtual void _render(IRender render, IRenderContext context)
        {
            if (_currentAttachmentAgent == null)
            {
                return;
            }

            // The annotation is skipped in the label pass, so it is drawn only when the context is
            // not rendering labels.
            if (context._renderLabel)
            {
                return;
            }

            _beforeRender(render, context);

            // The combined style goes onto the render before the transform begins, so everything
            // _renderAnnotation draws uses it.
            _StyleUtility._applyAllStyle(render, _annotationStyle());

            render.beginTransform();

            _applyStyle(render);

            _renderAnnotation(render, context);

            // Must follow _renderAnnotation; it pairs with the earlier beginTransform, and
            // _afterRender runs after it.
            render.restoreTransform();

            _afterRender(render, context);
        }
        protected virtual void _afterRender(IRender render, IRenderContext context) { }

        /// <summary>
        /// X偏移
        /// </summary>
        public double xOffset
        {
            get
            {
                return _xOffset;
            }
            set
            {
                _xOffset = value;
            }
        }

        /// <summary>
        /// Y偏移
        /// </summary>
        public double yOffset
        {
            get
            {
                return _yOffset;
            }
            set
            {
                _yOffset = value;
            }
        }

        /// <summary>
        /// 计算位置
        /// </summary>
        protected IPoint _calcPos(IPoint point, IVector2d xDir, IVector2d yDir)
        {
            // A missing point or a NaN coordinate means there is no position, and callers get null
            // rather than a shifted point.
            if (point == null || System.Double.IsNaN(point.x) || System.Double.IsNaN(point.y)) { return null; }

            // A null direction falls back to a horizontal or vertical vector, so the offsets act
            // along the screen axes.
            xDir = xDir != null ? xDir : _Vector2dFactory._buildHorizontalVector();
            yDir = yDir != null ? yDir : _Vector2dFactory._buildVerticalVector();

            // The point is moved along xDir by xOffset, and that result is then moved along yDir
            // by yOffset.
            var start = _Vector2dUtility._endPoint(point.x, point.y, xDir, xOffset);
            var end = _Vector2dUtility._endPoint(start._x, start._y, yDir, yOffset);

            return DrawingFactory.buildPoint(end._x, end._y);
        }

        /// <summary>
        /// 默认样式
        /// </summary>
        protected IStyle _defaultStyle()
        {
            return null;
        }

        /// <summary>
        /// 自定义样式
        /// </summary>
        protected IStyle _customStyle()
        {
            return _annotationStyleStore;
        }

        /// <summary>
        /// 应用自定义样式
        /// </summary>
        public void _applyCustomStyle(IStyle style)
        {
            // The cache is cleared so the next _annotationStyle call rebuilds from this style;
            // keeping it would leave the old style in use.
            _annotationStyleStore = style;
            _generatedAnnotationStyle = null;
        }

        /// <summary>
        /// 强调元素样式
        /// </summary>
        public virtual IStyle _annotationStyle()
        {
            // The merged style is built once and reused until _applyCustomStyle resets it.
            if (_generatedAnnotationStyle == null)
            {
                // _defaultStyle returns null here, so the base is a style built with null for
                // every argument, and the custom style is laid over it.
                var style = _defaultStyle() != null ? _defaultStyle() : _StyleUtility._buildStyle(null, null, null, null, null, null, null);

                _StyleUtility._applyAllStyle(style, _customStyle());

                _generatedAnnotationStyle = style;
            }

            return _generatedAnnotationStyle;
        }

        /// <summary>
        /// 应用自定义样式
        /// </summary>
        protected void _applyStyle(IRender render)
        {

        }

        public virtual IQueryInterface queryInterface(string name)
        {
            return null;
        }

        /// <summary>
        /// 获取元素在注解中的坐标变换信息
        /// </summary>
        public ITransformInfo _getTransformInfo()
        {
            return _transformInfo;
        }
    }
}
