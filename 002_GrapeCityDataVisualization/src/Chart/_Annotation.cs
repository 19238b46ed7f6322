using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The base class of annotations. 
    /// </summary>
    public abstract class _Annotation<TTransformInfo> : IAnnotation
         where TTransformInfo : class, ITransformInfo
    {
        /// <summary>
        ///  The offset on x axis relative to the pixel position.
        /// </summary>
        private double _x = 0;
        /// <summary>
        ///  The offset on y axis relative to the pixel position.
        /// </summary>
        private double _y = 0;

        private IStyle _m_defaultStyle;
        private IStyle _m_customStyle;
        protected ITransformInfo _transformInfo = null;
        private IAttachmentAgent _m_attachmentAgent;

        /// <summary>
        /// Constructor.
        /// </summary>
        public _Annotation()
        {
            _x = 0;
            _y = 0;
        }

        /// <summary>
        /// clone
        /// </summary>
        public abstract IAnnotation _clone();

        /// <summary>
        /// test the annotation contain the stroke of point.
        /// returns false, this annotation does not contain a stroke of the point.
        /// returns true, this annotation contain a stroke of the point.
        /// </summary>
        /// <param name="p">the point.</param>
        public virtual bool _containStroke(IPoint p)
        {
            return false;
        }

        /// <summary>
        /// test whether the coordinate position inside the annotation is.
        /// </summary>
        /// <param name="x">the x coordinate.</param>
        /// <param name="y">the y coordinate.</param>
        public virtual bool _contains(double x, double y)
        {
            return false;
        }

        /// <summary>
        /// bind attachment agent.
        /// </summary>
        /// <param name="attachmentAgentManager">the attachment agent manager.</param>
        public virtual IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
        {
            return null;
        }

        /// <summary>
        /// Gets the attachment agent which is bound to.
        /// </summary>
        public IAttachmentAgent _attachmentAgent()
        {
            return _m_attachmentAgent;
        }

        /// <summary>
        /// Binds an attachment agent.
        /// </summary>
        /// <param name="agent"></param>
        public void _bindAttachmentAgent(IAttachmentAgent agent)
        {
            _m_attachmentAgent = agent;
        }

        /// <summary>
        /// destruct.
        /// </summary>
        public void _destruct()
        {
            _m_attachmentAgent = null;
        }

        /// <summary>
        /// Do something before layout.
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected virtual void _beforeLayout(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// _layout Annotation
        /// </summary>
        /// <param name="render">render</param>
        /// <param name="agent">Attachment Agent</param>
        /// <param name="context">RenderContext</param>
        protected virtual void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
        }

        /// <summary>
        /// _render Annotation
        /// </summary>
        /// <param name="render">render</param>
        /// <param name="context">RenderContext</param>
        protected virtual void _renderAnnotation(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// layout the annotation.
        /// </summary>
        /// <param name="render">the render.</param>
        /// <param name="context">the render context.</param>
        public void _layout(IRender render, IRenderContext context)
        {
            if (this._m_attachmentAgent != null)
            {
                this._beforeLayout(render, context);
                render.beginTransform();
                this._applyStyle(render);
                _StyleUtility._applyAllStyle(render, _annotationStyle());
                this._layoutAnnotation(render, this._m_attachmentAgent, context);
                render.restoreTransform();
            }
        }

        /// <summary>
        /// Do something before render.
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected virtual void _beforeRender(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// render the annotation.
        /// </summary>
        /// <param name="render">the render.</param>
        /// <param name="context">the render context.</param>
        public virtual void _render(IRender render, IRenderContext context)
        {
            if (this._m_attachmentAgent != null && !context._renderLabel)
            {
                this._beforeRender(render, context);
                render.beginTransform();
                this._applyStyle(render);
                _StyleUtility._applyAllStyle(render, _annotationStyle());
                this._renderAnnotation(render, context);
                render.restoreTransform();
                _afterRender(render, context);
            }
        }

        /// <summary>
        ///  Do something after render.
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected virtual void _afterRender(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        ///  Gets or sets the offset for x in default direction.
        /// </summary>
        public double xOffset
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        ///  Gets or sets the offset for y in default direction.
        /// </summary>
        public double yOffset
        {
            get { return _y; }
            set { _y = value; }
        }

        protected IPoint _calcPos(IPoint point, IVector2d xDir, IVector2d yDir)
        {
            IVector2d p1;
            IVector2d p2;
            if (point == null || Functions.isNaN(point.x) || Functions.isNaN(point.y))
            {
                return null;
            }
            xDir = xDir ?? _Vector2dFactory._buildHorizontalVector();
            yDir = yDir ?? _Vector2dFactory._buildVerticalVector();
            p1 = _Vector2dUtility._endPoint(point.x, point.y, xDir, xOffset);
            p2 = _Vector2dUtility._endPoint(p1._x, p1._y, yDir, yOffset);
            return DrawingFactory.buildPoint(p2._x, p2._y);
        }

        /// <summary>
        /// Default style.
        /// </summary>
        protected IStyle _defaultStyle()
        {
            return null;
        }

        /// <summary>
        /// Custom style.
        /// </summary>
        protected IStyle _customStyle()
        {
            return _m_customStyle;
        }

        /// <summary>
        /// Custom style.
        /// </summary>
        /// <param name="style"></param>
        public void _applyCustomStyle(IStyle style)
        {
            _m_customStyle = style;
            _m_defaultStyle = null;
        }

        /// <summary>
        /// The style of the annotation which can be applied to and removed from the render.
        /// </summary>
        public virtual IStyle _annotationStyle()
        {
            if (this._m_defaultStyle == null)
            {
                var style = this._defaultStyle() ?? _StyleUtility._buildStyle();
                _StyleUtility._applyAllStyle(style, _customStyle());
                this._m_defaultStyle = style;
            }
            return this._m_defaultStyle;
        }

        protected void _applyStyle(IRender render)
        {
        }

        /// <summary>
        /// get the query interface object associated with this query value.
        /// </summary>
        /// <param name="name">the query value.</param>
        public virtual IQueryInterface queryInterface(string name)
        {
            return null;
        }

        public ITransformInfo _getTransformInfo()
        {
            return _transformInfo;
        }
    }
}
