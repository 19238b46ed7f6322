/*
 * Represents one node of an XY Sankey plot: it keeps its incoming and outgoing flow views, its
 * laid-out rectangle and the graphics shape drawn for it. _layout stores the rectangle and builds
 * either a rounded path or a plain rectangle; until it runs, drawing does nothing and adorner
 * locations are empty. The node's weight is the larger of its incoming and outgoing flow sums, and
 * tooltips come from a template evaluated against a proxy over this node.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public class _SankeyXyNodeView : _SankeyNodeView, ISankeyXyNodeView
    {
        private IRectangle _rectangle;

        public _SankeyXyNodeView(
            ISankeyXyPlotView ownerView,
            DataValueType value,
            ISankeyNodeStyleBuilder nodeStyleBuilder = null) : base(ownerView, value, nodeStyleBuilder)
        {
            // Both flow lists start empty; their setters are private, so outside code can change
            // only their contents.
            this._incomes = new List<ISankeyXyFlowView>();
            this._outcomes = new List<ISankeyXyFlowView>();
        }

        #region ISankeyXyNodeView properties

        public List<ISankeyXyFlowView> _incomes
        {
            get;
            private set;
        }

        public List<ISankeyXyFlowView> _outcomes
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns null when the owner is not an ISankeyXyPlotView, because of the as cast.
        /// </summary>
        public ISankeyXyPlotView _sankeyPlotView()
        {
            return this._owner as ISankeyXyPlotView;
        }

        #endregion

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Set first so _afterShapeChanged fires and the rectangle is available to _shape and
            // adorner code.
            this._setRectangle(rectangle);
            var nodeOption = this._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
            var borderRadius = nodeOption != null ? nodeOption.borderRadius : null;
            var path = _PathUtility._buildRectangleWithBorderRadius(
                rectangle.left,
                rectangle.top,
                rectangle.width,
                rectangle.height,
                borderRadius);

            // A non-null path from the border-radius helper means a rounded outline is drawn;
            // otherwise the node falls back to a plain rectangle with the same bounds and style.
            if (path != null)
            {
                this._graphicsShape = new _PathGraphicsShape(
                    path,
                    PathFillType.Nonzero,
                    LineCap.Butt,
                    LineJoin.Miter,
                    this._buildStyle(),
                    null,
                    null);
                return;
            }

            this._graphicsShape = new _RectangleGraphicsShape(
                rectangle.left,
                rectangle.top,
                rectangle.width,
                rectangle.height,
                this._buildStyle(),
                null,
                null);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Nothing is drawn until _layout has created a shape.
            if (_graphicsShape == null)
            {
                return;
            }

            _applyStyle(this._graphicsShape._getStyle(), context);
            this._graphicsShape._draw(render);
        }

        protected override IShape _shape()
        {

            // Assumes _setRectangle has run; the shape is built from the rectangle's center and
            // size.
            var rectangle = this._rectangle;

            return new _RectangleShape(
                rectangle.center.x,
                rectangle.center.y,
                rectangle.width,
                rectangle.height,
                0);
        }

        public IRectangle _getRectangle()
        {
            return this._rectangle;
        }

        public void _setRectangle(IRectangle rectangle)
        {
            this._rectangle = rectangle;
            this._afterShapeChanged();
        }

        /// <summary>
        /// Example: incoming flows 3 and 4 sum to 7, one outgoing flow of 5 gives 5, so the weight
        /// is 7. Flows with a null or NaN weight are skipped, so a node without flows weighs 0.
        /// </summary>
        public override double _weight() => 
            Math.max(this._incomesValue(), this._outcomesValue());

        /// <summary>
        /// Position of this node in the owning plot's node list.
        /// </summary>
        public override int _getIndex() => 
            this._sankeyPlotView()._nodeViews.indexOf(this);

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "")
            {
                return this;
            }

            return base.queryInterface(name);
        }

        private double _incomesValue()
        {
            var weight = 0.0;
            foreach (var x in this._incomes)
            {
                var f = x._weight;
                if (f != null)
                {
                    if (!Functions.isNaN(f))
                    {
                        weight += f.Value;
                    }
                }
            }

            return weight;
        }

        private double _outcomesValue()
        {
            var weight = 0.0;
            foreach (var x in this._outcomes)
            {
                var f = x._weight;
                if (f != null)
                {
                    if (!Functions.isNaN(f))
                    {
                        weight += f.Value;
                    }
                }
            }

            return weight;
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            // Corners in the order top-left, bottom-left, top-right, bottom-right; the list stays
            // empty before a rectangle is set.
            var locations = new List<IPoint>();
            var rectangle = this._rectangle;

            if (rectangle != null)
            {
                locations.push(DrawingFactory.buildPoint(rectangle.left, rectangle.top));
                locations.push(DrawingFactory.buildPoint(rectangle.left, rectangle.bottom));
                locations.push(DrawingFactory.buildPoint(rectangle.right, rectangle.top));
                locations.push(DrawingFactory.buildPoint(rectangle.right, rectangle.bottom));
            }

            return locations;
        }


        protected override string _createTooltipHtmlContent(IPlotConfigTooltipOption tooltipOption)
        {

            var tooltipTemplate = this._getTooltipTemplate(tooltipOption);

            // No template means no tooltip content at all.
            if (tooltipTemplate == null)
            {
                return null;
            }

            var expressionSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = expressionSyntaxEngine.parse(tooltipTemplate);
            // The proxy exposes this node to the template; plugins from the plot options and the
            // plot's plugin collection are passed along to evaluation.
            var sankeyNodeTooltipTextProxy = new _SankeyXyNodeTooltipTextProxy(this, null);
            var plotView = this._sankeyPlotView();
            var plugins = plotView._getDefinition()._plotConfigOption.plugins;
            var pluginCollection = plotView._getDefinition()._pluginCollection;
            return expressionSyntaxEngine.evaluate(expression, sankeyNodeTooltipTextProxy, plugins, pluginCollection);
        }

        private string _getTooltipTemplate(IPlotConfigTooltipOption tooltipOption)
        {
            if (tooltipOption == null)
            {
                return null;
            }

            if (tooltipOption.template != null)
            {
                return tooltipOption.template;
            }

            // With no explicit template, a default is built from the node's current flows.
            return this._getDefaultTooltipTemplate(_incomes, _outcomes);
        }

        private string _getDefaultTooltipTemplate(
            List<ISankeyXyFlowView> incomes,
            List<ISankeyXyFlowView> outcomes)
        {
            // Each flow adds one line: for two incoming and one outgoing flow the lines are
            // <div>$i(0): $w(0), <div>$i(1): $w(1), <br>, <div>$o(0): $w(0), after the two leading
            // entries, all joined by newlines.
            var list = new List<string>();
            list.push("");
            list.push("");
            int i;
            for (i = 0; i < incomes.Count; i++)
            {
                var i_ = "$i(" + TypeScript.Extensions.toString((object)i) + ")";
                var e = "$w(" + TypeScript.Extensions.toString((object)i) + ")";
                list.push("<div>" + i_ + ": " + e);
            }
            list.push("<br>");
            for (i = 0; i < outcomes.Count; i++)
            {
                var i_ = "$o(" + TypeScript.Extensions.toString((object)i) + ")";
                var e = "$w(" + TypeScript.Extensions.toString((object)i) + ")";
                list.push("<div>" + i_ + ": " + e);
            }

            return list.join("\n");
        }
    }
}
