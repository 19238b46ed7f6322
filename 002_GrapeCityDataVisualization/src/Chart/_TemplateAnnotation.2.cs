/*
 * Annotation whose content is any shape prototype set through _setContent. During layout, with a
 * point attachment agent and attach info, it refreshes the content to measure it and copies the
 * content box into the anchored transform info. It then lays itself out from the attach info.
 * Rendering happens only once the anchored transform has a connection point, drawing the content
 * inside a group transformed by _matrix. Junctions are delegated to the content.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TemplateAnnotation<T> : _AnchoredPointAnnotation where T : IShapePrototype
    {
        private T _shape;

        public _TemplateAnnotation(double? width = null, double? height = null, double? rotateAngle = null) : base(width, height, rotateAngle) { }

        public T _getContent()
        {
            return _shape;
        }
        public void _setContent(T value)
        {
            _shape = value;
        }

        public void _init()
        {
            _matrix = null;
        }

        public void _refreshSize(IRender render)
        {
            if (_getContent() != null)
            {
                _getContent()._refresh(render);
                var box = _getContent()._box();
                // The annotation's width and height follow the content's measured box.
                width = box.width;
                height = box.height;
            }
        }

        protected override IPoint _junction(PointAttachInfo info, IMatrix matrix)
        {
            // Assumes the content has been set, unlike the layout and refresh paths, which check
            // for null.
            return _getContent()._junction(matrix, info);
        }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            if (_getContent() != null)
            {
                if (agent is _PointAttachmentAgent pointAgent)
                {
                    var info = pointAgent.pointAttachmentInfo(this);

                    if (info != null)
                    {
                        _refreshSize(render);

                        if (_getContent() != null)
                        {
                            var box = _getContent()._box();

                            var transform = _getMatrixTransformInfo() as IAnchoredTransformInfo;

                            transform._setLeft(box.left);
                            transform._setTop(box.top);
                            transform._setWidth(box.width);
                            transform._setHeight(box.height);
                        }

                        _layoutWithPointAttachInfo(info);
                    }

                    // Returns after a point agent whether or not attach info was found; other
                    // agent kinds leave the layout unchanged.
                    return;
                }
            }
        }

        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            if (_getMatrixTransformInfo() is IAnchoredTransformInfo transform)
            {
                if (transform._getConnectionPoint() != null)
                {
                    // Remeasures only when the content is dirty; the callback then draws the
                    // content into the group.
                    _getContent()._renderRefresh(render);

                    render.drawGroup(null, null, _matrix, new CallbackGroupContentDraw((r) =>
                    {
                        _getContent()._draw(r);
                    }));
                }
            }
        }

        public void _updateTransformInfo(ITransformInfo info)
        {
            _transformInfo = info;
        }
    }
}
