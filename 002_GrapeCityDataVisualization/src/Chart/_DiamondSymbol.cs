/*
 * Defines the "diamond" symbol, a four-sided polygon inscribed in its bounding rectangle,
 * optionally rotated. createSymbol places one vertex on each side of the center, builds a style
 * from _StyleUtility combined with the caller's style, and adds a rotation matrix when an angle is
 * given. It wraps these in a _DiamondSymbol, whose render splits the vertices into x and y lists
 * for drawPolygon inside a beginTransform/restoreTransform pair. A builder plugin, exposed as one
 * static instance, returns a new definition on each buildSymbolDefinition call.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public class _DiamondSymbol : _BaseSymbol, IDiamondSymbol
    {
        /// <summary>
        /// Four-vertex polygon built by the definition; render passes its points to drawPolygon in
        /// their stored order.
        /// </summary>
        private IPolygonShape _diamond;

        public IPolygonShape diamond
        {
            get
            {
                return this._diamond;
            }
            private set
            {
                this._diamond = value;
            }
        }

        public _DiamondSymbol(IPolygonShape diamond, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
        {
            this.diamond = diamond;
        }

        /// <summary>
        /// The base render step runs after beginTransform and before the polygon is drawn, and
        /// restoreTransform closes the pair at the end.
        /// </summary>
        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            // drawPolygon takes x and y coordinates as separate lists, so the points are split
            // with two map passes that keep the same vertex order in both.
            var points = diamond.points.map((point) => point.x);
            var yPoints = diamond.points.map((point) => point.y);
            render.drawPolygon(points, yPoints, null, matrix);
            render.restoreTransform();
        }
    }
    public class _DiamondSymbolDefinition : ISymbolDefinition
    {
        private string _type;

        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }
        public _DiamondSymbolDefinition()
        {
            type = "diamond";
        }
        /// <summary>
        /// The vertices sit at 9/20 of the height and width from the center along each axis, so the
        /// diamond spans 90% of the box each way: center (50,50), width 20 and height 10 give
        /// (50,45.5), (59,50), (50,54.5) and (41,50) in that order.
        /// </summary>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            var points = new List<IPoint>();
            points.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y - rectangle.height * (9.0 / 20.0)));
            points.push(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * (9.0 / 20.0), rectangle.center.y));
            points.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y + rectangle.height * (9.0 / 20.0)));
            points.push(DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * (9.0 / 20.0), rectangle.center.y));

            var shape = new _PolygonShape(points);
            // The default style is built before the caller's style is applied to it, so the
            // caller's values are applied last.
            var finalStyle = _StyleUtility._buildStyle(null, null, null, null, 1);
            _StyleUtility._applyAllStyle(finalStyle, style);

            // The angle is in degrees and becomes radians, for example 180 to PI, with the
            // rotation centered on the rectangle's center; with no angle the matrix stays null and
            // the diamond is drawn unrotated.
            IMatrix m = null;
            if (angle != null)
            {
                m = new Matrix();
                m.rotate(angle.Value * Math.PI / 180, rectangle.center);
            }
            return new _DiamondSymbol(shape, finalStyle, m, rectangle);
        }
    }
    public class _DiamondSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IPlugin
    {
        private string _name;
        private string _type;
        private double _priority;
        /// <summary>
        /// Sets the builder's name to diamondSymbolBuilder, its type to the collection's plugin
        /// type and its priority to 0.
        /// </summary>
        public _DiamondSymbolDefinitionBuilder()
        {
            name = "diamondSymbolBuilder";
            type = _BuildinSymbolDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        /// <summary>
        /// Each call returns a new definition object rather than a shared one.
        /// </summary>
        public ISymbolDefinition buildSymbolDefinition()
        {
            return new _DiamondSymbolDefinition();
        }
        public string name 
        {
            get
            {
                return this._name;
            }
            private set
            {
                this._name = value;
            }
        }

        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        public double priority
        {
            get
            {
                return this._priority;
            }
            private set
            {
                this._priority = value;
            }
        }

        /// <summary>
        /// Answers only the exact, case-sensitive names IPlugin and ISymbolDefinitionBuilder with
        /// this builder; any other name, null included, returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "IPlugin":
                case "ISymbolDefinitionBuilder":
                    return this;
            }
            return null;
        }

        /// <summary>
        /// The shared builder instance, created once when the type is initialized.
        /// </summary>
        public static readonly _DiamondSymbolDefinitionBuilder _diamondSymbolDefinitionBuilder = new _DiamondSymbolDefinitionBuilder();
    }
}
