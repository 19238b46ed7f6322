/*
 * Extends the group element with a style kept from construction, a viewport rectangle, a width and
 * height, and an x/y offset that can be changed. The style is passed through
 * _StyleCloneMaker._styleCloneMaker._cloneOf and only the result is kept. Drawing is inherited
 * unchanged from the base group, so the viewport, size and offsets play no part in draw here.
 * Offsets start at zero and raise a property-change notification only when they are set to a
 * different value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceGroupRenderEngineElement
        : _GroupRenderEngineElement, IReferenceGroupRenderEngineElement
    {
        /// <summary>
        /// The style, viewport and size are readonly. The two offsets are this element's only
        /// mutable state.
        /// </summary>
        private readonly IStyle _styleContext;
        private readonly IRectangle _viewport;
        private readonly double _width;
        private readonly double _height;

        private double _offsetX;
        private double _offsetY;

        public _ReferenceGroupRenderEngineElement(
            IRenderEngineElementParent parent,
            string className,
            IRegion clipping,
            IMatrix transform,
            IStyle style,
            IRectangle viewport,
            double width,
            double height
        )
            : base(
                parent: parent,
                className: className,
                clipping: clipping,
                transform: transform
            )
        {
            // The caller's original style is not kept, only what _cloneOf returns.
            this._styleContext = _StyleCloneMaker._styleCloneMaker._cloneOf(style);
            this._viewport = viewport;
            this._offsetX = 0;
            this._offsetY = 0;
            this._width = width;
            this._height = height;
        }

        public IStyle styleContext
        {
            get
            {
                return this._styleContext;
            }
        }

        public IRectangle viewport
        {
            get
            {
                return this._viewport;
            }
        }

        public double width
        {
            get
            {
                return this._width;
            }
        }

        public double height
        {
            get
            {
                return this._height;
            }
        }

        public double offsetX
        {
            get
            {
                return this._offsetX;
            }
            set
            {
                // The inequality test stops notifications for unchanged values. For example,
                // setting 0 to 0 raises nothing, and 0 to 12.5 raises one "offsetX" notification.
                // Because NaN != NaN is true, assigning NaN repeatedly raises a notification every
                // time.
                if (this._offsetX != value)
                {
                    this._offsetX = value;
                    this._onPropertyChanged("offsetX");
                }
            }
        }

        public double offsetY
        {
            get
            {
                return this._offsetY;
            }
            set
            {
                // This follows the same rule as offsetX: the "offsetY" notification is raised only
                // after the stored value actually changes.
                if (this._offsetY != value)
                {
                    this._offsetY = value;
                    this._onPropertyChanged("offsetY");
                }
            }
        }

        public void flush()
        {
        }

        public void dirty()
        {
        }
    }
}
