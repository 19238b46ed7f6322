/*
 * Keeps a tree of drawable elements and replays it onto an IRenderEngineApi. A surface element is
 * the root: it holds an ordered child list, sets the engine viewport to its own size, then calls
 * draw on each child in list order. Rectangle, path and polygon elements copy seven style values
 * from an IStyle when built. On draw they write all seven onto the engine's shared properties,
 * then make the matching render call with their own geometry, clipping and transform. Because each
 * leaf overwrites all seven values, including nulls, one element's style does not carry over into
 * the next, except for a skipped rectangle, which writes nothing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Contract shared by every drawable node. The engine is passed into draw on each call, not
    /// stored, so one tree can be drawn onto different engines.
    /// </summary>
    public interface IRenderEngineElement
    {
        /// <summary>
        /// Read-only here. In the base class it is set only by the constructor.
        /// </summary>
        IRenderEngineElementParent parent { get; }
        IMatrix transform { get; set; }
        IRegion clipping { get; set; }
        /// <summary>
        /// Implementations push their state into the engine and issue render calls. The surface
        /// draws its children in order, so later children are drawn after earlier ones.
        /// </summary>
        void draw(IRenderEngineApi renderEngine);
    }
    /// <summary>
    /// A container of elements. Only the surface implements it in this file.
    /// </summary>
    public interface IRenderEngineElementParent
    {
        /// <summary>
        /// Returned as the live list, so callers add, remove and reorder children directly on it.
        /// </summary>
        List<IRenderEngineElement> children { get; }
    }
    /// <summary>
    /// Base for all elements: stores parent, clipping and transform, and raises a change
    /// notification when transform or clipping is replaced.
    /// </summary>
    public abstract class _RenderEngineElement : IRenderEngineElement
    {
        IMatrix _transform;

        IRegion _clipping;

        IRenderEngineElementParent _parent;
        public IRenderEngineElementParent parent
        {
            get { return _parent; }
            private set
            {
                _parent = value;
            }
        }
        /// <summary>
        /// The setter compares by reference, because interfaces cannot overload !=. Assigning the
        /// same instance again raises no notification, while an equal but separate matrix does.
        /// </summary>
        public IMatrix transform
        {
            get
            {
                return _transform;
            }
            set
            {
                if (_transform != value)
                {
                    _transform = value;
                    _onPropertyChanged("transform");
                }
            }
        }
        /// <summary>
        /// Same reference check as transform. A null region is stored as given and passed through
        /// to the render calls.
        /// </summary>
        public IRegion clipping
        {
            get
            {
                return _clipping;
            }
            set
            {
                if (_clipping != value)
                {
                    _clipping = value;
                    _onPropertyChanged("clipping");

                }
            }
        }
        protected void _onPropertyChanged(string propName)
        {
            
        }
        public abstract void draw(IRenderEngineApi renderEngine);
        /// <summary>
        /// The parent is only stored. The element is not added to the parent's children, so the
        /// caller must also add it to that list for a surface to draw it.
        /// </summary>
        public _RenderEngineElement(IRenderEngineElementParent parent, IRegion clipping, IMatrix transform)
        {
            // Transform and clipping go through their property setters, so a non-null value
            // triggers _onPropertyChanged during construction, while null does not, because the
            // fields start null.
            this.parent = parent;
            this.transform = transform;
            this.clipping = clipping;
        }
    }

    /// <summary>
    /// A sized drawing area that also acts as the root container.
    /// </summary>
    public    interface ISurfaceRenderEngineElement : IRenderEngineElement
    {
        double width { get; set; }
        double height { get; set; }
    }
    /// <summary>
    /// Root element: it has no parent, clipping or transform, and draws nothing itself apart from
    /// sizing the viewport before drawing its children.
    /// </summary>
    public class _SurfaceRenderEngineElement : _RenderEngineElement, ISurfaceRenderEngineElement, IRenderEngineElementParent
    {
        double _width;

        double _height;

        /// <summary>
        /// Created empty and owned by this element. The private setter is never called here, so the
        /// same list instance lasts for the object's lifetime.
        /// </summary>
        List<IRenderEngineElement> _children = new List<IRenderEngineElement>();

        public double width
        {
            get { return _width; }
            set
            {
                // A negative width throws AssertError and leaves the old value in place. Zero is
                // accepted and later makes draw skip everything.
                if (value < 0)
                {
                    throw new AssertError(ErrorCode.SRENG_ParamIllegal, value);
                }
                _width = value;
            }
        }
        public double height
        {
            get { return _height; }
            set
            {
                // Same rule as width: below zero throws, and zero is allowed.
                if (value < 0)
                {
                    throw new AssertError(ErrorCode.SRENG_ParamIllegal, value);
                }
                _height = value;
            }
        }

        public List<IRenderEngineElement> children
        {
            get
            {
                return _children; 
            }

            private set
            {
                _children = value;
            }
        }

        /// <summary>
        /// Sets the viewport, then draws each child through the interface, so nested surfaces or
        /// any other element type work the same way.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            // Negative sizes cannot reach this point, so it only catches zero. For example, a 300
            // by 0 surface returns before setting the viewport, and none of its children are
            // drawn.
            if (width == 0 || height == 0)
            {
                return;
            }
            // The viewport is set once, before any child is drawn, so each child renders into a
            // viewport of this surface's size.
            renderEngine.setRenderViewportSize(width, height);
            // Modifying the children list while this loop runs makes the enumerator throw
            // InvalidOperationException.
            foreach (var v in children)
            {
                v.draw(renderEngine);
            }
        }

        /// <summary>
        /// Passes null parent, clipping and transform to the base, which marks this as a root.
        /// Width and height go through the validating setters, so a negative argument throws from
        /// the constructor.
        /// </summary>
        public _SurfaceRenderEngineElement(double width, double height) : base(null, null, null)
        {
            this.width = width;
            this.height = height;
        }
    }


    /// <summary>
    /// Geometry is read-only after construction, while the style values can be changed before the
    /// next draw.
    /// </summary>
    public interface IRectangleRenderEngineElement : IRenderEngineElement
    {
        double left { get; }
        double top { get; }
        double width { get; }
        double height { get; }
        /// <summary>
        /// The nullable style values are passed to the engine as they are, so null is forwarded
        /// rather than replaced with a default here.
        /// </summary>
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }

    /// <summary>
    /// Axis-aligned rectangle. Its geometry is fixed in the constructor, and unlike the surface it
    /// does no size validation.
    /// </summary>
    public class _RectangleRenderEngineElement : _RenderEngineElement, IRectangleRenderEngineElement
    {
        double _left;

        double _top;

        double _width;

        double _height;

        double? _fillOpacity;

        IColor _fill;

        double? _strokeOpacity;

        IColor _stroke;

        double? _strokeWidth;

        string _strokeDasharray;

        bool? _scalingStroke;
        /// <summary>
        /// Left, top, width and height have private setters, so they can only change through the
        /// constructor.
        /// </summary>
        public double left
        {
            get { return _left; }
            private set
            {
                _left = value;
            }
        }
        public double top
        {
            get { return _top; }
            private set
            {
                _top = value;
            }
        }
        public double width
        {
            get
            {
                return _width;
            }
            private set
            {
                _width = value;
            }
        }
        public double height
        {
            get
            {
                return _height;
            }
            private set
            {
                _height = value;
            }
        } 
        public double? fillOpacity
        {
            get { return _fillOpacity; }
            set
            {
                _fillOpacity = value;
            }
        }
        public IColor fill
        {
            get { return _fill; }
            set
            {
                _fill = value;
            }
        }
        public double? strokeOpacity
        {
            get { return _strokeOpacity; }
            set
            {
                _strokeOpacity = value;
            }
        }
        public IColor stroke
        {
            get { return _stroke; }
            set
            {
                _stroke = value;
            }
        }
        
        public double? strokeWidth
        {
            get { return _strokeWidth; }
             set
            {
                _strokeWidth = value;
            }
        }
        public string strokeDasharray
        {
            get { return _strokeDasharray; }
            set
            {
                _strokeDasharray = value;
            }
        }
        public bool? scalingStroke
        {
            get { return _scalingStroke; }
            set
            {
                _scalingStroke = value;
            }
        }

        /// <summary>
        /// Skips empty or inverted rectangles before touching the engine.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            // Width and height are not validated here, so negative values can arrive. They are
            // skipped too: a 10 by -5 rectangle returns at once and leaves the engine's style as
            // the previous element set it.
            if (width <= 0 || height <= 0)
            {
                return;
            }
            // Style travels as engine properties rather than render arguments, so all seven are
            // assigned before renderRect. Reordering them is harmless, but dropping one would let
            // the previous element's value apply.
            renderEngine.fillOpacity = fillOpacity;
            renderEngine.fill = fill;
            renderEngine.strokeDasharray = strokeDasharray;
            renderEngine.strokeOpacity = strokeOpacity;
            renderEngine.stroke = stroke;
            renderEngine.strokeWidth = strokeWidth;
            renderEngine.scalingStroke = scalingStroke;
            renderEngine.renderRect(left,top,width,height,clipping,transform);
        }

        /// <summary>
        /// The style must not be null, since each of its members is read. Its values are copied
        /// once, so later changes to that IStyle object do not reach this element.
        /// </summary>
        public _RectangleRenderEngineElement(IRenderEngineElementParent parent, double left, double top, double width, double height, IStyle style, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.left = left;

            this.top = top;

            this.width = width;

            this.height = height;

            fillOpacity = style.fillOpacity;

            fill = style.fill;

            strokeOpacity = style.strokeOpacity;

            stroke = style.stroke;

            strokeWidth = style.strokeWidth;

            strokeDasharray = style.strokeDasharray;

            scalingStroke = style.scalingStroke;
        }
    }

    /// <summary>
    /// A path-based element whose fill rule and line cap and join are fixed when it is built.
    /// </summary>
    public interface IPathRenderEngineElement : IRenderEngineElement
    {
        IPath path { get; }
        PathFillType fillType { get; }
        LineCap lineCap { get; }
        LineJoin lineJoin { get; }
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
    /// <summary>
    /// Holds the IPath reference it was given. The same instance is handed to renderPath on every
    /// draw.
    /// </summary>
    public class _PathRenderEngineElement : _RenderEngineElement, IPathRenderEngineElement
    {
        IPath _path;

        PathFillType _fillType;

        LineCap _lineCap;

        LineJoin _lineJoin;

        double? _fillOpacity;

        IColor _fill;

        double? _strokeOpacity;

        IColor _stroke;

        double? _strokeWidth;

        string _strokeDasharray;

        bool? _scalingStroke;
        /// <summary>
        /// The path, fill type, cap and join setters are private and used only by the constructor.
        /// </summary>
        public IPath path
        {
            get { return _path; }
            private set
            {
                _path = value;
            }
        }
        public PathFillType fillType
        {
            get { return _fillType; }
            private set
            {
                _fillType = value;
            }
        }
        public LineCap lineCap
        {
            get { return _lineCap; }
            private set
            {
                _lineCap = value;
            }
        }
        public LineJoin lineJoin
        {
            get { return _lineJoin; }
            private set
            {
                _lineJoin = value;
            }
        }
        public double? fillOpacity
        {
            get { return _fillOpacity; }
            set
            {
                _fillOpacity = value;
            }
        }
        public IColor fill
        {
            get { return _fill; }
            set
            {
                _fill = value;
            }
        }
        public double? strokeOpacity
        {
            get { return _strokeOpacity; }
            set
            {
                _strokeOpacity = value;
            }
        }
        public IColor stroke
        {
            get { return _stroke; }
            set
            {
                _stroke = value;
            }
        }
        public double? strokeWidth
        {
            get { return _strokeWidth; }
            set
            {
                _strokeWidth = value;
            }
        }
        public string strokeDasharray
        {
            get { return _strokeDasharray; }
            set
            {
                _strokeDasharray = value;
            }
        }
        public bool? scalingStroke
        {
            get { return _scalingStroke; }
            set
            {
                _scalingStroke = value;
            }
        }

        /// <summary>
        /// Unlike the rectangle, this has no early exit: a render call is issued on every draw,
        /// whatever the path holds.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.fillOpacity = fillOpacity;
            renderEngine.fill = fill;
            renderEngine.strokeOpacity = strokeOpacity;
            renderEngine.stroke = stroke;
            renderEngine.strokeWidth = strokeWidth;
            renderEngine.strokeDasharray = strokeDasharray;
            renderEngine.scalingStroke = scalingStroke;
            // The fill type, line cap and line join go as arguments, while colour, opacity, width,
            // dash and scaling were set as engine properties just above.
            renderEngine.renderPath(path, fillType, lineCap, lineJoin, clipping, transform);
        }

        /// <summary>
        /// The style is read member by member, so it must not be null. Its values are copied once,
        /// and later edits to that IStyle are not seen.
        /// </summary>
        public _PathRenderEngineElement(IRenderEngineElementParent parent, IPath path, PathFillType fillType, LineCap lineCap, LineJoin lineJoin,IStyle style, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.path = path;
            this.fillType = fillType;
            this.lineCap = lineCap;
            this.lineJoin = lineJoin;
            fillOpacity = style.fillOpacity;
            fill = style.fill;
            strokeOpacity = style.strokeOpacity;
            stroke = style.stroke;
            strokeWidth = style.strokeWidth;
            strokeDasharray = style.strokeDasharray;
            scalingStroke = style.scalingStroke;
        }
    }

    
    /// <summary>
    /// A polygon given as separate lists of x and y coordinates.
    /// </summary>
    public interface IPolygonRenderEngineElement : IRenderEngineElement
    {
        List<double> xs { get; }
        List<double> ys { get; }
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
    /// <summary>
    /// Keeps the caller's coordinate lists by reference and passes them through to renderPolygon on
    /// each draw.
    /// </summary>
    public class _PolygonRenderEngineElement : _RenderEngineElement, IPolygonRenderEngineElement
    {
        List<double> _xs;

        List<double> _ys;

        double? _fillOpacity;

        IColor _fill;

        double? _strokeOpacity;

        IColor _stroke;

        double? _strokeWidth;

        string _strokeDasharray;

        bool? _scalingStroke;
        /// <summary>
        /// The getters return the stored lists themselves, so adding to or editing them changes
        /// what the next draw renders.
        /// </summary>
        public List<double> xs
        {
            get { return _xs; }
            private set
            {
                _xs = value;
            }
        }
        public List<double> ys
        {
            get { return _ys; }
            private set
            {
                _ys = value;
            }
        }
        public double? fillOpacity
        {
            get { return _fillOpacity; }
            set
            {
                _fillOpacity = value;
            }
        }
        public IColor fill
        {
            get { return _fill; }
            set
            {
                _fill = value;
            }
        }
        public double? strokeOpacity
        {
            get { return _strokeOpacity; }
            set
            {
                _strokeOpacity = value;
            }
        }
        public IColor stroke
        {
            get { return _stroke; }
            set
            {
                _stroke = value;
            }
        }
        public double? strokeWidth
        {
            get { return _strokeWidth; }
            set
            {
                _strokeWidth = value;
            }
        }
        public string strokeDasharray
        {
            get { return _strokeDasharray; }
            set
            {
                _strokeDasharray = value;
            }
        }
        public bool? scalingStroke
        {
            get { return _scalingStroke; }
            set
            {
                _scalingStroke = value;
            }
        }

        /// <summary>
        /// No size or point-count check is made, so a render call is issued even for empty
        /// coordinate lists.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.fillOpacity = fillOpacity;
            renderEngine.fill = fill;
            renderEngine.strokeDasharray = strokeDasharray;
            renderEngine.strokeOpacity = strokeOpacity;
            renderEngine.stroke = stroke;
            renderEngine.strokeWidth = strokeWidth;
            renderEngine.scalingStroke = scalingStroke;
            renderEngine.renderPolygon(xs, ys, clipping, transform);
        }

        /// <summary>
        /// The xs and ys lists are stored without copying, and the style must not be null. The
        /// seven style values are copied in a different order from the other elements, which has no
        /// effect, because each is an independent field.
        /// </summary>
        public _PolygonRenderEngineElement(IRenderEngineElementParent parent, List<double> xs, List<double> ys, IStyle style, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.xs = xs;
            this.ys = ys;
            strokeWidth = style.strokeWidth;
            stroke = style.stroke;
            strokeOpacity = style.strokeOpacity;
            fill = style.fill;
            fillOpacity = style.fillOpacity;
            strokeDasharray = style.strokeDasharray;
            scalingStroke = style.scalingStroke;

        }
    }


}
