// Stand-in render engine: the renderer that a calling program hands to FlexDV. It is no real
// renderer: it writes each drawing call as an SVG element (groups with clipping and transforms,
// paths, rectangles, lines, polylines, polygons, ellipses, images and text) in the style set on it (a linear gradient as a gradient definition),
// and measures a string from the font size and the text's length, in single precision as font engines do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace SvgRendering
{
    /// <summary>
    /// Each draw call copies the style properties set at that moment onto its element, stores any
    /// clip path or gradient in the shared defs under an id from a running counter, and appends the
    /// element to the innermost open group. beginRender starts a new document and reapplies the
    /// last viewport size. In this stub, a radial gradient paints as the colour of its first stop,
    /// and a pattern paints as its background colour. An intersection clip uses only its first
    /// region, and dispose does nothing.
    /// </summary>
    public class SvgRenderEngine : IRenderEngine
    {
        private static readonly XNamespace Svg = "http://www.w3.org/2000/svg";
        private XElement _root;
        private XElement _defs;
        private readonly Stack<XElement> _groups = new Stack<XElement>();
        private int _nextId;
        private double _width = double.NaN;
        private double _height = double.NaN;

        public SvgRenderEngine()
        {
            beginRender();
        }

        #region IStyle
        public double? fillOpacity { get; set; }
        public IColor fill { get; set; }
        public double? strokeOpacity { get; set; }
        public IColor stroke { get; set; }
        public double? strokeWidth { get; set; }
        public string strokeDasharray { get; set; }
        public bool? scalingStroke { get; set; }
        public string fontSize { get; set; }
        public string fontFamily { get; set; }
        public string fontWeight { get; set; }
        public FontStyle? fontStyle { get; set; }
        public double? textOpacity { get; set; }
        public string textFill { get; set; }
        public bool? textOverline { get; set; }
        public bool? textLineThrough { get; set; }
        public bool? textUnderline { get; set; }
        public TextWritingMode? textWritingMode { get; set; }
        #endregion

        /// <summary>The drawing so far, as an SVG document.</summary>
        public XElement Document { get { return _root; } }

        public override string ToString()
        {
            return _root.ToString();
        }

        public void beginRender()
        {
            _root = new XElement(Svg + "svg");
            _defs = new XElement(Svg + "defs");
            _root.Add(_defs);
            _groups.Clear();
            _groups.Push(_root);
            _nextId = 0;
            if (!double.IsNaN(_width))
            {
                setViewportSize(_width, _height);
            }
        }

        public void endRender()
        {
            while (_groups.Count > 1)
            {
                _groups.Pop();
            }
        }

        public void setViewportSize(double width, double height)
        {
            // Kept for the next beginRender, which starts a new document.
            _width = width;
            _height = height;
            _root.SetAttributeValue("width", N(width));
            _root.SetAttributeValue("height", N(height));
            _root.SetAttributeValue("viewBox", "0 0 " + N(width) + " " + N(height));
        }

        public void startGroup(string className = null, IRegion clipping = null, IMatrix transform = null)
        {
            var g = new XElement(Svg + "g");
            if (!string.IsNullOrEmpty(className))
            {
                g.SetAttributeValue("class", className);
            }
            _add(g, clipping, transform, false);
            _groups.Push(g);
        }

        public void endGroup()
        {
            if (_groups.Count > 1)
            {
                _groups.Pop();
            }
        }

        public ISize measureString(string s)
        {
            var size = _fontSize();
            return new _Size((float)((s ?? "").Length * size * 0.6), (float)(size * 1.2));
        }

        public void drawString(string s, double x, double y, IRegion clipping = null, IMatrix transform = null)
        {
            var text = new XElement(Svg + "text", s ?? "");
            text.SetAttributeValue("x", N(x));
            text.SetAttributeValue("y", N(y));
            text.SetAttributeValue("dominant-baseline", "text-after-edge");
            text.SetAttributeValue("font-size", N(_fontSize()));
            text.SetAttributeValue("font-family", fontFamily);
            text.SetAttributeValue("font-weight", fontWeight);
            if (fontStyle != null)
            {
                text.SetAttributeValue("font-style", fontStyle.ToString().ToLowerInvariant());
            }
            text.SetAttributeValue("fill", textFill ?? "black");
            if (textOpacity != null)
            {
                text.SetAttributeValue("fill-opacity", N(textOpacity.Value));
            }
            var decorations = new List<string>();
            if (textUnderline == true) decorations.Add("underline");
            if (textOverline == true) decorations.Add("overline");
            if (textLineThrough == true) decorations.Add("line-through");
            if (decorations.Count > 0)
            {
                text.SetAttributeValue("text-decoration", string.Join(" ", decorations));
            }
            _add(text, clipping, transform, false);
        }

        public void drawPath(IPath path, PathFillType fillType, LineCap lineCap, LineJoin lineJoin, IRegion clipping = null, IMatrix transform = null)
        {
            var e = new XElement(Svg + "path");
            e.SetAttributeValue("d", _pathData(path));
            e.SetAttributeValue("fill-rule", fillType == PathFillType.Evenodd ? "evenodd" : "nonzero");
            e.SetAttributeValue("stroke-linecap", lineCap.ToString().ToLowerInvariant());
            e.SetAttributeValue("stroke-linejoin", lineJoin.ToString().ToLowerInvariant());
            _add(e, clipping, transform, true);
        }

        public void drawRect(double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null)
        {
            _add(_rect(left, top, width, height), clipping, transform, true);
        }

        public void drawLine(double x1, double y1, double x2, double y2, IRegion clipping = null, IMatrix transform = null)
        {
            var e = new XElement(Svg + "line");
            e.SetAttributeValue("x1", N(x1));
            e.SetAttributeValue("y1", N(y1));
            e.SetAttributeValue("x2", N(x2));
            e.SetAttributeValue("y2", N(y2));
            _add(e, clipping, transform, true, false);
        }

        public void drawLines(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null)
        {
            var e = new XElement(Svg + "polyline");
            e.SetAttributeValue("points", _points(xs, ys));
            _add(e, clipping, transform, true, false);
        }

        public void drawPolygon(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null)
        {
            var e = new XElement(Svg + "polygon");
            e.SetAttributeValue("points", _points(xs, ys));
            _add(e, clipping, transform, true);
        }

        public void drawEllipse(double cx, double cy, double rx, double ry, IRegion clipping = null, IMatrix transform = null)
        {
            _add(_ellipse(cx, cy, rx, ry), clipping, transform, true);
        }

        public void drawImage(IImageInfo image, double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null)
        {
            var e = new XElement(Svg + "image");
            e.SetAttributeValue("href", image == null ? null : image.src);
            e.SetAttributeValue("x", N(left));
            e.SetAttributeValue("y", N(top));
            e.SetAttributeValue("width", N(width));
            e.SetAttributeValue("height", N(height));
            _add(e, clipping, transform, false);
        }

        public void dispose()
        {
        }

        #region helpers
        private void _add(XElement e, IRegion clipping, IMatrix transform, bool styled, bool filled = true)
        {
            if (styled)
            {
                e.SetAttributeValue("fill", filled ? _paint(fill) : "none");
                if (filled && fillOpacity != null)
                {
                    e.SetAttributeValue("fill-opacity", N(fillOpacity.Value));
                }
                e.SetAttributeValue("stroke", _paint(stroke));
                if (strokeOpacity != null)
                {
                    e.SetAttributeValue("stroke-opacity", N(strokeOpacity.Value));
                }
                if (strokeWidth != null)
                {
                    e.SetAttributeValue("stroke-width", N(strokeWidth.Value));
                }
                if (!string.IsNullOrEmpty(strokeDasharray))
                {
                    e.SetAttributeValue("stroke-dasharray", strokeDasharray);
                }
                if (scalingStroke == false)
                {
                    e.SetAttributeValue("vector-effect", "non-scaling-stroke");
                }
            }
            if (transform != null && transform.values != null && transform.values.Count >= 6)
            {
                e.SetAttributeValue("transform", "matrix(" + string.Join(" ", transform.values.Take(6).Select(N)) + ")");
            }
            if (clipping != null)
            {
                var clip = _clip(clipping);
                if (clip != null)
                {
                    var id = "clip" + (_nextId++);
                    _defs.Add(new XElement(Svg + "clipPath", new XAttribute("id", id), clip));
                    e.SetAttributeValue("clip-path", "url(#" + id + ")");
                }
            }
            _groups.Peek().Add(e);
        }

        private IEnumerable<XElement> _clip(IRegion region)
        {
            if (region is IRectangleRegion r)
            {
                return new[] { _rect(r.left, r.top, r.width, r.height) };
            }
            if (region is IEllipseRegion el)
            {
                return new[] { _ellipse(el.cx, el.cy, el.rx, el.ry) };
            }
            if (region is IPathRegion p)
            {
                return new[] { new XElement(Svg + "path", new XAttribute("d", _pathData(p.path))) };
            }
            if (region is IPolygonRegion pg && pg.points != null)
            {
                return new[] { new XElement(Svg + "polygon", new XAttribute("points", string.Join(" ", pg.points.Select(pt => N(pt.x) + "," + N(pt.y))))) };
            }
            if (region is IUnionRegion u && u.regions != null)
            {
                return u.regions.SelectMany(x => _clip(x) ?? Enumerable.Empty<XElement>()).ToList();
            }
            if (region is IIntersectionRegion i && i.regions != null && i.regions.Count > 0)
            {
                // SVG has no intersection of one clip path: the first region stands for it.
                return _clip(i.regions[0]);
            }
            return null;
        }

        private XElement _rect(double left, double top, double width, double height)
        {
            var e = new XElement(Svg + "rect");
            e.SetAttributeValue("x", N(left));
            e.SetAttributeValue("y", N(top));
            e.SetAttributeValue("width", N(Math.Max(0, width)));
            e.SetAttributeValue("height", N(Math.Max(0, height)));
            return e;
        }

        private XElement _ellipse(double cx, double cy, double rx, double ry)
        {
            var e = new XElement(Svg + "ellipse");
            e.SetAttributeValue("cx", N(cx));
            e.SetAttributeValue("cy", N(cy));
            e.SetAttributeValue("rx", N(Math.Abs(rx)));
            e.SetAttributeValue("ry", N(Math.Abs(ry)));
            return e;
        }

        private static string _pathData(IPath path)
        {
            if (path == null)
            {
                return "";
            }
            if (path.commands == null || path.commands.Count == 0)
            {
                return path.expression ?? "";
            }
            var sb = new StringBuilder();
            foreach (var c in path.commands)
            {
                switch (c)
                {
                    case IMoveToPathCommand m: sb.Append("M").Append(N(m.x)).Append(' ').Append(N(m.y)).Append(' '); break;
                    case ILineToPathCommand l: sb.Append("L").Append(N(l.x)).Append(' ').Append(N(l.y)).Append(' '); break;
                    case ICurveToPathCommand cu: sb.Append("C").Append(string.Join(" ", new[] { cu.cpx1, cu.cpy1, cu.cpx2, cu.cpy2, cu.x, cu.y }.Select(N))).Append(' '); break;
                    case IQuadraticCurveToPathCommand q: sb.Append("Q").Append(string.Join(" ", new[] { q.cpx, q.cpy, q.x, q.y }.Select(N))).Append(' '); break;
                    case IClosePathCommand _: sb.Append("Z "); break;
                    default: return path.expression ?? sb.ToString().Trim();
                }
            }
            return sb.ToString().Trim();
        }

        private static string _points(List<double> xs, List<double> ys)
        {
            var n = Math.Min(xs == null ? 0 : xs.Count, ys == null ? 0 : ys.Count);
            return string.Join(" ", Enumerable.Range(0, n).Select(i => N(xs[i]) + "," + N(ys[i])));
        }

        private string _paint(IColor color)
        {
            switch (color)
            {
                case null: return "none";
                case ICssColor css: return string.IsNullOrEmpty(css.color) ? "none" : css.color;
                case ILinearGradientColor lg when lg.colorStops != null && lg.colorStops.Count > 0:
                    var id = "gradient" + (_nextId++);
                    _defs.Add(new XElement(Svg + "linearGradient", new XAttribute("id", id),
                        new XAttribute("x1", N(lg.x1)), new XAttribute("y1", N(lg.y1)), new XAttribute("x2", N(lg.x2)), new XAttribute("y2", N(lg.y2)),
                        new XAttribute("gradientUnits", lg.gradientUnits == GradientUnits.UserSpaceOnUse ? "userSpaceOnUse" : "objectBoundingBox"),
                        lg.colorStops.Select(c => new XElement(Svg + "stop", new XAttribute("offset", N(c.stop)), new XAttribute("stop-color", c.color)))));
                    return "url(#" + id + ")";
                case IRadialGradientColor rg: return rg.colorStops != null && rg.colorStops.Count > 0 ? rg.colorStops[0].color : "none";
                case IPatternColor pc: return _paint(pc.backgroundColor);
                default: return "none";
            }
        }

        private double _fontSize()
        {
            double size;
            var text = (fontSize ?? "").Trim().Replace("px", "").Replace("pt", "");
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out size) && size > 0 ? size : 12;
        }

        private static string N(double value)
        {
            return double.IsFinite(value) ? Math.Round(value, 3).ToString(CultureInfo.InvariantCulture) : "0";
        }
        #endregion
    }
}
