/*
 * Holds one polygon drawing command given as parallel lists of x and y coordinates, plus seven
 * style values read from an IStyle when the element is built. The coordinate lists are kept as the
 * caller's own List references, so adding to or changing those lists later changes what draw
 * sends. On draw, each style value is written onto the shared render engine, and then
 * renderPolygon receives the lists together with the base class's clipping and transform.
 */
using System.Collections.Generic;


namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonRenderEngineElement :
        _RenderEngineElement,
        IPolygonRenderEngineElement
    {
        public _PolygonRenderEngineElement(
            IRenderEngineElementParent parent,
            List<double> xs,
            List<double> ys,
            IStyle style,
            IRegion clipping,
            IMatrix transform
        ) :
            base(parent, clipping, transform)
        {
            // Both lists are stored by reference, so the element sees any later edits the caller
            // makes to them.
            this.xs = xs;

            this.ys = ys;
            // Each style property is read once here; a null style throws on this first read.
            this.fillOpacity = style.fillOpacity;
            this.fill = style.fill;
            this.strokeOpacity = style.strokeOpacity;
            this.stroke = style.stroke;
            this.strokeWidth = style.strokeWidth;
            this.strokeDasharray = style.strokeDasharray;
            this.scalingStroke = style.scalingStroke;
        }

        /// <summary>
        /// xs and ys can only be replaced by the constructor, but the lists themselves stay
        /// mutable.
        /// </summary>
        List<double> _xs = null;
        public List<double> xs {
            get
            {
                return this._xs;
            }
            private set
            {
                this._xs = value;
            }
        }

        List<double> _ys = null;
        public List<double> ys
        {
            get
            {
                return this._ys;
            }
            private set
            {
                this._ys = value;
            }
        }

        /// <summary>
        /// Null style values are forwarded to the engine unchanged in draw, which replaces any
        /// value the engine kept from an earlier element.
        /// </summary>
        double? _fillOpacity = null;
        public double? fillOpacity
        {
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
        /// The assignment order differs from the path element, but every one of the seven style
        /// values is still set before renderPolygon, so no earlier element's style carries over.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.fillOpacity = this.fillOpacity;
            renderEngine.stroke = this.stroke;
            renderEngine.fill = this.fill;
            renderEngine.strokeOpacity = this.strokeOpacity;
            renderEngine.strokeWidth = this.strokeWidth;
            renderEngine.strokeDasharray = this.strokeDasharray;
            renderEngine.scalingStroke = this.scalingStroke;
            renderEngine.renderPolygon(xs, ys, this.clipping, this.transform);
        }
    }
}
