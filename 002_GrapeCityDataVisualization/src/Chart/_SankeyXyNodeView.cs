/*
 * Represents one Sankey node as a rectangle holding lists of its incoming and outgoing flows, with
 * its weight derived from those flows. Layout stores the rectangle and builds a drawable shape,
 * which drawing then styles and renders; the shape is a rounded path when the path builder returns
 * one. The same rectangle feeds the hit shape, the four adorner corners and the label layout.
 * Tooltips come from a configured template or a generated HTML table, evaluated by the template
 * engine against a proxy of this node and the plot's plugins.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyNodeView : _SankeyNodeView, ISankeyXyNodeView
    {
        public _SankeyXyNodeView(IXySankeyPlotView ownerView, GrapeCity.DataVisualization.Options.DataValueType value, ISankeyNodeStyleBuilder nodeStyleBuilder = null) : base(ownerView, value, nodeStyleBuilder)
        {
            // Both flow lists start empty, so a node with no flows weighs 0.
            _incomes = new List<ISankeyXyFlowView>();
            _outcomes = new List<ISankeyXyFlowView>();
        }

        public List<ISankeyXyFlowView> _incomes { get; private set; }
        public List<ISankeyXyFlowView> _outcomes { get; private set; }

        public IXySankeyPlotView _sankeyPlotView()
        {
            // The as cast yields null when the owner is not an XY Sankey plot view; the tooltip
            // and index code rely on it being non-null.
            return _owner as IXySankeyPlotView;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        { 
            // The shape is null until _layout has built one, so drawing before layout does
            // nothing.
            if(_graphicsShape == null)
            {
                return;
            }
            _applyStyle(_graphicsShape._getStyle(), context);
            _graphicsShape._draw(render);
        }

        protected override IShape _shape()
        {
            var rectangle = _rectangle;
            // The shape is built from the rectangle's center, not its corner. It needs
            // _setRectangle or _layout to have run, since the rectangle is dereferenced here.
            return new _RectangleShape(rectangle.center.x, rectangle.center.y, rectangle.width, rectangle.height, 0);
        }

        IRectangle _rectangle=null;

        public IRectangle _getRectangle()
        {
            return _rectangle;
        }

        public void _setRectangle(IRectangle rectangle)
        {
            _rectangle = rectangle;
            // The hook is called only after the field is assigned, so it sees the new rectangle.
            _afterShapeChanged();
        }

        private double _calcWeightOfIncome ()
        {
            var sum = 0.0;
            foreach(var flow in _incomes)
            {
                var w = flow._weight;
                if(w != null)
                {
                    // Null and NaN weights are skipped instead of making the sum NaN; for example,
                    // 3, NaN and 2 sum to 5.
                    if(!Functions.isNaN(w))
                    {
                        sum += (double)w;
                    }
                }
            }

            return sum;
        }

        private double _calcWeightOfOutcome()
        {
            var sum = 0.0;
            foreach (var flow in _outcomes)
            {
                var w = flow._weight;
                if (w != null)
                {
                    if (!Functions.isNaN(w))
                    {
                        sum += (double)w;
                    }
                }
            }

            return sum;
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            var result = new List<IPoint>();
            var rect = _rectangle;
            if (rect != null)
            {
                // Corners are added in the order top-left, top-right, bottom-left, bottom-right;
                // with no rectangle the list stays empty.
                result.push(DrawingFactory.buildPoint(rect.left, rect.top));
                result.push(DrawingFactory.buildPoint(rect.right, rect.top));
                result.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
                result.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
            }
            return result;
        }

        protected override string _createTooltipHtmlContent(GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption tooltipOption)
        {
            var template = _getTooltipContent(tooltipOption);
            // Without a tooltip option there is no template and the tooltip has no content.
            if (template == null)
                return null;
            //use template syntax engine to evaluate formatter template.
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = syntaxEngine.parse(template);
            var dataProxy = new _SankeyXyNodeTooltipTextProxy(this);
            var plotView = _sankeyPlotView();
            var plugins = plotView._getPlotDefinition()._plotConfigOption.plugins;
            var pluginCollection = plotView._getPlotDefinition()._pluginCollection;
            return syntaxEngine.evaluate(expression, dataProxy, plugins, pluginCollection);
        }


        private string _getTooltipContent(
            GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption tooltipOption)
        {
            if (tooltipOption != null)
            {
                if (tooltipOption.template != null)
                {
                    return tooltipOption.template;
                }
                else
                {
                    // When no template is configured, the generated table becomes the template
                    // text, so it is still parsed as template syntax.
                    return _calcTooltipContent(_incomes, _outcomes);
                }
            }
            return null;
        }

        string _calcTooltipContent(List<ISankeyXyFlowView> incomes, List<ISankeyXyFlowView> outcomes)
        {
            var arr = new List<string>();

            // The table has a header row, one row per incoming flow labelled source_ plus its
            // index, an empty separator row, then one row per outgoing flow labelled target_ plus
            // its index. The parts are joined with no separator.
            arr.push("<table class='_sankey-tooltip-content'>");
            arr.push("<tr><th>Node</th><th>Sum</th></tr>");
            
            for (var i = 0; i < incomes.Count; i++)
            {
                var nodeName = "source_" + i.toString();
                var str_v = "source_" + i.toString();
                arr.push($"<tr>" +
                    $"<td>{ nodeName }</td >" +
                    $"<td>{ str_v }</td >" +
                    $"</tr >");
            }

            arr.push("<tr></tr>");
            for (var i = 0; i < outcomes.Count; i++)
            {
                var nodeName = "target_" + i.toString();
                var str_v = "target_" + i.toString();
                arr.push($"<tr>" +
                    $"<td>{ nodeName }</td >" +
                    $"<td>{ str_v }</td >" +
                    $"</tr >");
            }
            arr.push("</table>");

            return arr.join("");
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _setRectangle(rectangle);

            var node = _getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
            // A missing node option passes a null border radius to the path builder.
            var getBorderRadius = node != null ? node.borderRadius : null;

            var path = _PathUtility._buildRectangleWithBorderRadius(rectangle.left, rectangle.top, rectangle.width, rectangle.height, getBorderRadius);
            // When the path builder returns null, a plain rectangle shape with the same bounds and
            // style is used.
            if (path != null)
            {
                _graphicsShape = new _PathGraphicsShape(
                    path,
                    Options.PathFillType.nonzero, Options.LineCap.butt, Options.LineJoin.miter,
                    _buildStyle(), null, null);
            }
            else
            {
                _graphicsShape = new _RectangleGraphicsShape(rectangle.left, rectangle.top, rectangle.width, rectangle.height, _buildStyle(), null, null);
            }
        }

        public override double _weight()
        {
            // The node's weight is the larger of its two sides: incoming flows summing to 5 and
            // outgoing flows summing to 4 give 5.
            return TypeScript.Math.max(_calcWeightOfIncome(), _calcWeightOfOutcome());
        }

        public override int _getIndex()
        {
            // The index is this node's position in the plot's node list, so it changes whenever
            // that list is reordered.
            return _sankeyPlotView()._nodeViews.indexOf(this);
        }

        public override IQueryInterface queryInterface(string name)
        { 
            // Interface names are compared as the enum member's numeric value rendered as a
            // string.
            if (name == ((int)Interface.ISankeyXyNodeView).toString())
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
