using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PathsAnnotation : _PositionRectangleAnnotation
    {
        public override bool _containStroke(IPoint p)
        {
            if (this._matrix != null)
            {
                p = _MatrixUtility._transformPoint(this._matrix.invert(), p, null);
                var strokeWidth = this._annotationStyle().strokeWidth;
                foreach (var path in this._paths)
                {
                    if (strokeWidth.HasValue && strokeWidth.Value > 0)
                    {
                        if (_PathUtil._containStroke(path, strokeWidth.Value, p.x, p.y))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }

            return false;
        }

        public List<IPath> paths
        {
            set
            {
                if (Array.isArray(value))
                {
                    this._paths = ArrayExtension.slice(value);
                }
            }
        }

        private List<IPath> _paths;

        public IPoint join
        {
            get
            {
                return this._join;
            }
            set
            {
                if (value != null)
                {
                    this._join = DrawingFactory.buildPoint(value.x, value.y);
                }
            }
        }

        private IPoint _join;

        public GrapeCity.DataVisualization.Options.LineCap lineCap
        {
            get
            {
                return this._lineCap;
            }
            set
            {
                if (this._lineCap != value)
                {
                    this._lineCap = value;
                }
            }
        }

        private GrapeCity.DataVisualization.Options.PathFillType _fillType;

        public GrapeCity.DataVisualization.Options.LineJoin lineJoin
        {
            get
            {
                return this._lineJoin;
            }
            set
            {
                if (this._lineJoin != value)
                {
                    this._lineJoin = value;
                }
            }
        }

        private GrapeCity.DataVisualization.Options.LineCap _lineCap;

        public GrapeCity.DataVisualization.Options.PathFillType fillType
        {
            get
            {
                return this._fillType;
            }
            set
            {
                if (this._fillType != value)
                {
                    this._fillType = value;
                }
            }
        }

        private GrapeCity.DataVisualization.Options.LineJoin _lineJoin;

        public _PathsAnnotation()
        {
            this._fillType = default;
            this._lineJoin = default;
            this._lineCap = default;
        }

        public override IStyle _annotationStyle()
        {
            if (this._style == null)
            {
                var result = this._defaultStyle() != null
                    ? this._defaultStyle()
                    : _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                result.scalingStroke = false;
                _StyleUtility._applyAllStyle(result, this._customStyle());
                this._style = result;
            }

            return this._style;
        }

        private IStyle _style;

        protected override void _initTransform(IRender render)
        {
            var anchoredMatrix = this._getMatrixTransformInfo() as IAnchoredTransformInfo;

            anchoredMatrix._setWidth(this.width);
            anchoredMatrix._setHeight(this.height);

            var bound = this._getPathsBound(this._paths);
            if (bound != null)
            {
                if (bound.width > 0)
                {
                    anchoredMatrix._setScaleX(anchoredMatrix._getScaleX() * this.width / bound.width);
                }

                if (bound.height > 0)
                {
                    anchoredMatrix._setScaleY(anchoredMatrix._getScaleY() * this.height / bound.height);
                }
            }
        }

        private IRectangle _getPathsBound(List<IPath> pathList)
        {
            IRectangle result = null;
            foreach (var path in pathList)
            {
                var bound = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(path);
                if (result == null)
                {
                    result = bound;
                }
                else
                {
                    result = _RectangleUtility._unionOfRectangles(new IRectangle[] { result, bound });
                }
            }

            return result;
        }

        protected override IPoint _junction(_PointAttachInfo info, IMatrix matrix)
        {
            if (this.join != null)
            {
                return _MatrixUtility._transformPoint(matrix, this.join.clone());
            }

            var bound = this._getPathsBound(this._paths);
            if (bound != null)
            {
                return _MatrixUtility._transformPoint(matrix, bound.center);
            }

            return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(0.5, 0.5));
        }

        protected override double _strokeWidth()
        {
            return 0;
        }

        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            if (this._paths != null && this.width > 0 && this.height > 0)
            {
                render.beginTransform();

                render.drawGroup(null, null, this._matrix, this._drawPaths);

                render.restoreTransform();
            }
        }

        private void _drawPaths(IRender render)
        {
            foreach (var path in this._paths)
            {
                render.drawPath(path, this.fillType, this.lineCap, this.lineJoin, null, null);
            }
        }
    }
}
