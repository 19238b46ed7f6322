/*
 * Holds one rectangle drawing command: its left and top corner, its width and height, and seven
 * style values read from an IStyle when the element is built. Position and size are fixed after
 * construction, while the style values can still be reassigned. draw skips rectangles without a
 * positive width and height. Otherwise it writes the style onto the shared render engine and calls
 * renderRect with the base class's clipping and transform.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleRenderEngineElement :
        _RenderEngineElement,
        IRectangleRenderEngineElement
    {
        public _RectangleRenderEngineElement(
            IRenderEngineElementParent parent,
            double left,
            double top,
            double width,
            double height,
            IStyle style,
            IRegion clipping,
            IMatrix transform
        ) :
            base(parent, clipping, transform)
        {
            // Width and height are stored as given, even if zero or negative; they are checked
            // only in draw.
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
            // A null style throws at this first read of its properties.
            this.fillOpacity = style.fillOpacity;
            this.fill = style.fill;
            this.strokeOpacity = style.strokeOpacity;
            this.stroke = style.stroke;
            this.strokeWidth = style.strokeWidth;
            this.strokeDasharray = style.strokeDasharray;
            this.scalingStroke = style.scalingStroke;
        }

        /// <summary>
        /// The zero initializers here and on the next three fields are always overwritten by the
        /// constructor.
        /// </summary>
        double _left = 0;
        public double left
        {
            get
            {
                return this._left;
            }
            private set
            {
                this._left = value;
            }
        }

        double _top = 0;
        public double top
        {
            get
            {
                return this._top;
            }
            private set
            {
                this._top = value;
            }
        }

        double _width = 0;
        public double width
        {
            get
            {
                return this._width;
            }
            private set
            {
                this._width = value;
            }
        }

        double _height = 0;
        public double height
        {
            get
            {
                return this._height;
            }
            private set
            {
                this._height = value;
            }
        }

        /// <summary>
        /// Each style value comes from the constructor, but unlike the geometry these setters are
        /// public, and draw uses whatever value they hold at that moment.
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
        public  IColor fill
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
        public  double? strokeOpacity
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
        public  IColor stroke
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
        public  double? strokeWidth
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
        public  string strokeDasharray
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
        public  bool? scalingStroke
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

        public override void draw(IRenderEngineApi renderEngine)
        {
            // A rectangle with a width or height of zero or less draws nothing. For width 10 and
            // height 0, the method returns before touching the engine, so unlike the other
            // elements it leaves the engine's style state exactly as the previous element set it.
            if (this.width <= 0 || this.height <= 0)
            {
                return;
            }
            // Once past the check, all seven style values are assigned, nulls included, so the
            // rectangle does not inherit style from an earlier draw.
            renderEngine.fillOpacity = this.fillOpacity;
            renderEngine.strokeOpacity = this.strokeOpacity;
            renderEngine.strokeWidth = this.strokeWidth;
            renderEngine.strokeDasharray = this.strokeDasharray;
            renderEngine.fill = this.fill;
            renderEngine.stroke = this.stroke;
            renderEngine.scalingStroke = this.scalingStroke;
            renderEngine.renderRect(this.left, this.top, this.width, this.height, this.clipping, this.transform);
        }
    }
}
