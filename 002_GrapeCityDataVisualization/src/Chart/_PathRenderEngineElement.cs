/*
 * Holds one path-shaped drawing command: the path geometry, its fill rule, line cap and line join,
 * and seven style values. The constructor fixes the geometry settings as read-only values and
 * reads each style property once from the given IStyle. Later reassignments on that style object
 * therefore do not reach this element, while the element's own style properties stay publicly
 * settable. When draw runs, it writes all seven style values onto the shared render engine and
 * then asks it to render the path with the clipping and transform held by the base class.
 */
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _PathRenderEngineElement :
        _RenderEngineElement,
        IPathRenderEngineElement
    {
        /// <summary>
        /// Set only by the constructor; the initializers on the next three fields are always
        /// replaced there, so they never reach draw.
        /// </summary>
        IPath _path;
        PathFillType _fillType = PathFillType.Nonzero;
        LineCap _lineCap = LineCap.Butt;
        LineJoin _lineJoin = LineJoin.Miter;

        public _PathRenderEngineElement(
            IRenderEngineElementParent parent,
            IPath path,
            PathFillType fillType,
            LineCap lineCap,
            LineJoin lineJoin,
              IStyle style,
            IRegion clipping,
            IMatrix transform
        ) :
            base(parent, clipping, transform)
        {
            // style must not be null, because the style reads below dereference it and would throw
            // a NullReferenceException.
            this.path = path;

            this.fillType = fillType;
            this.lineCap = lineCap;
            this.lineJoin = lineJoin;
            this.fillOpacity = style.fillOpacity;
            this.fill = style.fill;
            this.strokeOpacity = style.strokeOpacity;
            this.stroke = style.stroke;
            this.strokeWidth = style.strokeWidth;
            this.strokeDasharray = style.strokeDasharray;
            this.scalingStroke = style.scalingStroke;
        }

        /// <summary>
        /// Geometry and line settings have private setters, so unlike the style values they cannot
        /// change after construction.
        /// </summary>
        public IPath path
        {
            get
            {
                return this._path;
            }
            private set
            {
                this._path = value;
            }
        }

        public PathFillType fillType
        {
            get
            {
                return this._fillType;
            }
            private set
            {
                this._fillType = value;
            }
        }

        public LineCap lineCap
        {
            get
            {
                return this._lineCap;
            }
            private set
            {
                this._lineCap = value;
            }
        }

        public LineJoin lineJoin
        {
            get
            {
                return this._lineJoin;
            }
            private set
            {
                this._lineJoin = value;
            }
        }

        /// <summary>
        /// Style values are nullable and start as null; draw still passes a null to the engine
        /// rather than skipping it.
        /// </summary>
        double? _fillOpacity = null;
        public double? fillOpacity {
            get
            {
                return this._fillOpacity;
            }
            set
            {
                this._fillOpacity = value;
            }
        }

        IColor _fill = null;
        public IColor fill
        {
            get
            {
                return this._fill;
            }
            set
            {
                this._fill = value;
            }
        }

        double? _strokeOpacity = null;
        public double? strokeOpacity
        {
            get
            {
                return this._strokeOpacity;
            }
            set
            {
                this._strokeOpacity = value;
            }
        }

        IColor _stroke = null;
        public IColor stroke
        {
            get
            {
                return this._stroke;
            }
            set
            {
                this._stroke = value;
            }
        }

        double? _strokeWidth = null;
        public double? strokeWidth
        {
            get
            {
                return this._strokeWidth;
            }
            set
            {
                this._strokeWidth = value;
            }
        }

        string _strokeDasharray = null;
        public string strokeDasharray
        {
            get
            {
                return this._strokeDasharray;
            }
            set
            {
                this._strokeDasharray = value;
            }
        }

        bool? _scalingStroke = null;
        public bool? scalingStroke
        {
            get
            {
                return this._scalingStroke;
            }
            set
            {
                this._scalingStroke = value;
            }
        }

        /// <summary>
        /// All seven engine style properties are assigned before renderPath, nulls included,
        /// because the engine holds style as shared state; skipping one would let the previous
        /// element's value bleed into this path.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.fillOpacity = this.fillOpacity;
            renderEngine.fill = this.fill;
            renderEngine.strokeOpacity = this.strokeOpacity;
            renderEngine.stroke = this.stroke;
            renderEngine.strokeWidth = this.strokeWidth;
            renderEngine.strokeDasharray = this.strokeDasharray;
            renderEngine.scalingStroke = this.scalingStroke;
            renderEngine.renderPath(path, this.fillType, this.lineCap, this.lineJoin, this.clipping, this.transform);
        }
    }
}
