/*
 * Defines the drawable elements of a chart's render tree: ellipses, images, single lines,
 * polylines, groups and reference groups. Each leaf element reads its geometry and the style
 * values it needs once, in its constructor. In draw it pushes those values onto the shared
 * IRenderEngineApi and then makes one render call with its own clipping and transform. A group
 * element wraps its children's draw calls between startRenderGroup and endRenderGroup, so their
 * output nests inside the group. The engine holds whatever state was set last, so every element
 * sets its own values before it renders.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EllipseRenderEngineElement : _RenderEngineElement, IEllipseRenderEngineElement
    {
        /// <summary>
        /// Style values are read from the IStyle here and never again. Later edits to the style
        /// object's own properties do not reach an element that already exists; change this
        /// element's properties instead.
        /// </summary>
        public _EllipseRenderEngineElement(IRenderEngineElementParent parent, double cx, double cy, double rx, double ry, IStyle style, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.cx = cx;
            this.cy = cy;
            this.rx = rx;
            this.ry = ry;
            fillOpacity = style.fillOpacity;
            strokeOpacity = style.strokeOpacity;
            stroke = style.stroke;
            strokeWidth = style.strokeWidth;
            strokeDasharray = style.strokeDasharray;
            fill = style.fill;
            scalingStroke = style.scalingStroke;
        }

        public double cx { get; private set; }

        public double cy { get; private set; }

        public double rx { get; private set; }

        public double ry { get; private set; }

        public double? fillOpacity { get; set; }

        public IColor fill { get; set; }

        public double? strokeOpacity { get; set; }

        public IColor stroke { get; set; }

        public double? strokeWidth { get; set; }

        public string strokeDasharray { get; set; }

        public bool? scalingStroke { get; set; }

        /// <summary>
        /// Sets every fill and stroke value on the engine, nulls included, before the render call.
        /// This stops values left by the previously drawn element from applying to this ellipse.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.fillOpacity = fillOpacity;
            renderEngine.strokeOpacity = strokeOpacity;
            renderEngine.stroke = stroke;
            renderEngine.strokeWidth = strokeWidth;
            renderEngine.strokeDasharray = strokeDasharray;
            renderEngine.scalingStroke = scalingStroke;
            renderEngine.fill = fill;
            renderEngine.renderEllipse(cx, cy, rx, ry, clipping, transform);
        }
    }

    /// <summary>
    /// Children are drawn in list order, so later children paint over earlier ones.
    /// </summary>
    public class _GroupRenderEngineElement : _RenderEngineElement, IGroupRenderEngineElement
    {
        public _GroupRenderEngineElement(IRenderEngineElementParent parent, string className, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.className = className;
            // The list starts empty and is filled by callers through the children property. A
            // group with no children still produces a start call and an end call.
            children = new List<IRenderEngineElement> { };
        }

        public string className { get; private set; }

        public List<IRenderEngineElement> children { get; private set; }

        /// <summary>
        /// The start call and the end call must stay paired. Drawing a child outside the pair, or
        /// returning early between them, would leave the engine's group nesting unbalanced.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.startRenderGroup(className, clipping, transform);
            foreach (var child in children)
            {
                child.draw(renderEngine);
            }

            renderEngine.endRenderGroup();
        }
    }

    public class _ReferenceGroupRenderEngineElement : _GroupRenderEngineElement, IReferenceGroupRenderEngineElement
    {
        private double _offsetX;
        private double _offsetY;

        /// <summary>
        /// Besides the group's settings, this element keeps the object returned by _cloneOf for the
        /// style, plus a viewport and a size. Both offsets start from ds.d(0).
        /// </summary>
        public _ReferenceGroupRenderEngineElement(IRenderEngineElementParent parent, string className, IRegion clipping, IMatrix transform, IStyle style, IRectangle viewport, double width, double height) : base(parent, className, clipping, transform)
        {
            styleContext = _StyleCloneMaker._styleCloneMaker._cloneOf(style);
            this.viewport = viewport;
            this.width = width;
            this.height = height;
            _offsetX = ds.d(0);
            _offsetY = ds.d(0);
        }

        public IStyle styleContext { get; }

        public IRectangle viewport { get; }

        public double width { get; }

        public double height { get; }

        /// <summary>
        /// The setter notifies only when the value really changes, compared with exact double
        /// equality. Setting 5.0 twice raises one notification, not two.
        /// </summary>
        public double offsetX
        {
            get { return _offsetX; }
            set
            {
                if (_offsetX != value)
                {
                    _offsetX = value;
                    _onPropertyChanged(dt.j("", 57652));
                }
            }
        }

        /// <summary>
        /// Follows the same notify-on-change rule as offsetX, with its own notification key.
        /// </summary>
        public double offsetY
        {
            get { return _offsetY; }
            set
            {
                if (_offsetY != value)
                {
                    _offsetY = value;
                    _onPropertyChanged(dt.j("", 62946));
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

    public class _ImageRenderEngineElement : _RenderEngineElement, IImageRenderEngineElement
    {
        /// <summary>
        /// Only the style's fillOpacity is kept, and it is stored as the image's opacity. The
        /// stroke and fill colour of the style are ignored.
        /// </summary>
        public _ImageRenderEngineElement(IRenderEngineElementParent parent, IImageInfo image, double left, double top, double width, double height, IStyle style, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.image = image;
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
            opacity = style.fillOpacity;
        }

        public IImageInfo image { get; private set; }

        public double left { get; private set; }

        public double top { get; private set; }

        public double width { get; private set; }

        public double height { get; private set; }

        public double? opacity { get; set; }

        /// <summary>
        /// The engine has no separate image-opacity slot, so the image's opacity is passed through
        /// fillOpacity just before renderImage.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.fillOpacity = opacity;
            renderEngine.renderImage(image, left, top, width, height, clipping, transform);
        }
    }

    public class _LinesRenderEngineElement : _RenderEngineElement, ILinesRenderEngineElement
    {
        /// <summary>
        /// xs and ys are kept as the caller's List references, not copied. Any changes the caller
        /// makes to those lists before draw will show up in the rendered output.
        /// </summary>
        public _LinesRenderEngineElement(IRenderEngineElementParent parent, List<double> xs, List<double> ys, IStyle style, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.xs = xs;
            this.ys = ys;
            strokeOpacity = style.strokeOpacity;
            stroke = style.stroke;
            strokeWidth = style.strokeWidth;
            strokeDasharray = style.strokeDasharray;
            scalingStroke = style.scalingStroke;
        }

        public List<double> xs { get; private set; }

        public List<double> ys { get; private set; }

        public double? strokeOpacity { get; set; }

        public IColor stroke { get; set; }

        public double? strokeWidth { get; set; }

        public string strokeDasharray { get; set; }

        public bool? scalingStroke { get; set; }

        /// <summary>
        /// Sets only the stroke values, because the polyline has no fill. The engine's fill and
        /// fillOpacity keep whatever values an earlier element left.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.strokeOpacity = strokeOpacity;
            renderEngine.stroke = stroke;
            renderEngine.scalingStroke = scalingStroke;
            renderEngine.strokeWidth = strokeWidth;
            renderEngine.strokeDasharray = strokeDasharray;
            renderEngine.renderLines(xs, ys, clipping, transform);
        }
    }

    public class _LineRenderEngineElement : _RenderEngineElement, ILineRenderEngineElement
    {
        public _LineRenderEngineElement(IRenderEngineElementParent parent, double x1, double y1, double x2, double y2, IStyle style, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            strokeOpacity = style.strokeOpacity;
            stroke = style.stroke;
            strokeWidth = style.strokeWidth;
            strokeDasharray = style.strokeDasharray;
            scalingStroke = style.scalingStroke;
        }

        public double x1 { get; private set; }

        public double y1 { get; private set; }

        public double x2 { get; private set; }

        public double y2 { get; private set; }

        public double? strokeOpacity { get; set; }

        public IColor stroke { get; set; }

        public double? strokeWidth { get; set; }

        public string strokeDasharray { get; set; }

        public bool? scalingStroke { get; set; }

        /// <summary>
        /// A zero-length line is skipped entirely. For example, (3,4) to (3,4) renders nothing and
        /// leaves the engine's stroke state unchanged. If only one coordinate pair matches, such as
        /// (3,4) to (3,9), the line is still drawn.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            if (x1 == x2 && y1 == y2)
            {
                return;
            }

            // Stroke state is set only after the degenerate check, so a skipped line does not
            // overwrite the values left by the previous element.
            renderEngine.strokeOpacity = strokeOpacity;
            renderEngine.stroke = stroke;
            renderEngine.scalingStroke = scalingStroke;
            renderEngine.strokeWidth = strokeWidth;
            renderEngine.strokeDasharray = strokeDasharray;
            renderEngine.renderLine(x1, y1, x2, y2, clipping, transform);
        }
    }
}
