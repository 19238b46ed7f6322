/*
 * An annotation anchored to a data point whose visible content is a shape. During layout the shape
 * is refreshed and its box is copied into the anchored transform info. Positioning is then handed
 * to the base from the point attachment info. Rendering refreshes the shape if needed and draws it
 * inside a group transformed by _matrix. Hit tests map the page point back through the inverted
 * matrix into the shape's local frame.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 绑定到样本点类型的精灵型标注
	/// </summary>
	/// <typeparam name="T"></typeparam>
    public class _TemplateAnnotation<T> : _AnchoredPointAnnotation where T : class, IShapePrototype
    {
        /// <summary>
        /// The content shape. Layout, rendering and both hit tests return early while it is null.
        /// </summary>
        private T _drawShape;

        /// <summary>
        /// 常规2D标注构造器
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="rotateAngle"></param>
        public _TemplateAnnotation(double? width = null, double? height = null, double? rotateAngle = null) : base(width, height, rotateAngle)
        {
        }

        /// <summary>
        /// 标注绘制形状接口
        /// </summary>
        /// <returns></returns>
        public T _getContent()
        {
            return _drawShape;
        }

        /// <summary>
        /// 设置标注内容
        /// </summary>
        /// <param name="value"></param>
        public void _setContent(T value)
        {
            _drawShape = value;
        }

        /// <summary>
        /// 初始化标注
        /// </summary>
        public void _init()
        {
            // With _matrix cleared, _contains and _containStroke return false until a matrix is
            // set again.
            _matrix = null;
        }

        /// <summary>
        /// 刷新注记尺寸
        /// </summary>
        /// <param name="render"></param>
        public void _refreshSize(IRender render)
        {
            if (_getContent() != null)
            {
                // The shape is refreshed before reading its box, so width and height follow the
                // current content. For example, a 42x14 label gives width 42 and height 14.
                _drawShape._refresh(render);

                var rect = _drawShape._box();
                width = rect.width;
                height = rect.height;
            }
        }

        /// <summary>
        /// 获取连接点
        /// </summary>
        /// <param name="info"></param>
        /// <param name="matrix"></param>
        /// <returns></returns>
        protected override IPoint _junction(_PointAttachInfo info, IMatrix matrix)
        {
            return _drawShape._junction(matrix, info);
        }

        /// <summary>
        /// 布局标注
        /// </summary>
        /// <param name="render"></param>
        /// <param name="agent"></param>
        /// <param name="context"></param>
        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            if (_getContent() == null)
            {
                return;
            }

            // Only point attachment agents are handled; other agents leave the layout unchanged.
            if (!(agent is _PointAttachmentAgent))
            {
                return;
            }

            var pointAttachmentInfo = (agent as _PointAttachmentAgent).pointAttachmentInfo(this);
            if (pointAttachmentInfo == null)
            {
                return;
            }
			
			{
				//AnnotationContent refresh
				_refreshSize(render);
                if (_drawShape!=null)
                {
					// The content's measured box becomes the extent of the anchored transform info
					// before the point-based layout runs.
					var rect = _drawShape._box();

                    var transformInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
                    transformInfo._setLeft(rect.left);
                    transformInfo._setTop(rect.top);
                    transformInfo._setWidth(rect.width);
                    transformInfo._setHeight(rect.height);
                }
			}

            _layoutWithPointAttachInfo(pointAttachmentInfo);
        }
        
        /// <summary>
        /// 渲染标注
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            var transformInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            if (transformInfo == null)
            {
                return;
            }

            // Nothing is drawn until the transform info has a connection point.
            if (transformInfo._getConnectionPoint() == null)
            {
                return;
            }

            if (_drawShape == null)
            {
                return;
            }

            // The shape is measured again only if it is dirty, for example after a label's text
            // has changed.
            _drawShape._renderRefresh(render);
            
            //Draw content.
            render.drawGroup(
                null,
                null,
                _matrix,
                r =>
                {
                    _drawShape._draw(r);
                });
        }

        /// <summary>
        /// 实现是否包含坐标点
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public override bool _contains(double x, double y)
        {
            if (_matrix != null)
            {
                if (_drawShape != null)
                {
                    // The inverted matrix maps the page point into the shape's local frame, where
                    // _box and _contain work.
                    var invertedMatrix = _matrix.invert();
                    var pt = DrawingFactory.buildPoint(x, y);
                    return _drawShape._contain(_MatrixUtility._transformPoint(invertedMatrix, pt));
                }
            }
            return false;
        }

        /// <summary>
        /// skip
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public override bool _containStroke(IPoint p)
        {
            if (_matrix != null)
            {
                if (_drawShape != null)
                {
                    var invertedMatrix = _matrix.invert();
                    // The point is mapped into local coordinates in the same way as in _contains
                    // before the shape tests its stroke.
                    return _drawShape._containStroke(_MatrixUtility._transformPoint(invertedMatrix, p));
                }
            }

            return false;
        }

        /// <summary>
        /// 更新TransformInfo信息
        /// </summary>
        /// <param name="info"></param>
        public void _updateTransformInfo(ITransformInfo info)
        {
            // The transform info is replaced directly. _renderAnnotation returns early unless it
            // is an IAnchoredTransformInfo with a connection point.
            _transformInfo = info;
        }
    }
}
