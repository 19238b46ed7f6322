/*
 * Defines the "dash" symbol, a straight segment through the middle of its bounding rectangle,
 * optionally rotated. The definition builds the two end points, a style from _StyleUtility
 * combined with the caller's style, and a rotation matrix, then wraps them in a _DashSymbol. That
 * symbol's render draws one line between the first two points inside a
 * beginTransform/restoreTransform pair. A builder plugin, exposed as one static instance, hands
 * out new definitions and answers queryInterface for its plugin and builder interface names.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DashSymbol : _BaseSymbol, IDashSymbol
    {
        /// <summary>
        /// Polyline holding the dash; render reads only its first two points.
        /// </summary>
        private IPolylineShape _dash;

        public IPolylineShape dash
        {
            get
            {
                return this._dash;
            }
            private set
            {
                this._dash = value;
            }
        }

        public _DashSymbol(IPolylineShape dash, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
        {
            this.dash = dash;
        }

        /// <summary>
        /// After the base render step the line is drawn with the symbol's matrix, and drawing is
        /// skipped when the polyline has fewer than two points; restoreTransform must stay paired
        /// with the beginTransform that opens the method.
        /// </summary>
        public override void render(IRender render, IRenderContext context)
        {
            IPoint p0 = null;
            IPoint p1 = null;

            render.beginTransform();
            p1 = dash.points.get(1);
            p0 = dash.points.get(0);
            base.render(render, context);
            if (dash.points.Count >= 2)
            {
                render.drawLine(p0.x, p0.y, p1.x, p1.y, null, this.matrix);
            }
            render.restoreTransform();
        }
    }
    public class _DashSymbolDefinition : ISymbolDefinition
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
        public _DashSymbolDefinition()
        {
            type = "dash";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            // The default style is built before the caller's style is applied, so the caller's
            // values are applied last.
            var finalStyle = _StyleUtility._buildStyle(null, null, null, null, 2,"butt");
            _StyleUtility._applyAllStyle(finalStyle, style);
            List<IPoint> p = new List<IPoint>(); ;
            // Both ends lie on the center line at 9/20 of the width to either side, so the dash
            // covers 90% of the width: width 20 at center x 50 gives ends at x 41 and x 59.
            p.push(DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * (9.0 / 20.0), rectangle.center.y));
            p.push(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * (9.0 / 20.0), rectangle.center.y));

            // The polyline's width is read from finalStyle after _applyAllStyle has run, so it
            // reflects whatever that call set.
            var shape = new _PolylineShape(p, finalStyle.strokeWidth);
            IMatrix m = null;
            // Degrees are converted to radians, for example 45 to PI/4, and the rotation pivots on
            // the rectangle's center; with no angle the matrix stays null.
            if (angle != null)
            {
                m = new Matrix();
                m.rotate(angle.Value * Math.PI / 180, rectangle.center);
            }
            return new _DashSymbol(shape, finalStyle, m, rectangle);
        }
    }
    public class _DashSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IPlugin
    {
        private string _name;
        private string _type;
        private double _priority;

        public _DashSymbolDefinitionBuilder()
        {
            name = "dashSymbolBuilder";
            type = _BuildinSymbolDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        public ISymbolDefinition buildSymbolDefinition()
        {
            return new _DashSymbolDefinition();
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
        /// Returns this builder only for the exact, case-sensitive names listed; any other name,
        /// null included, returns null.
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
        /// The shared builder instance, named dashSymbolBuilder, with the collection's plugin type
        /// and priority 0.
        /// </summary>
        public static readonly _DashSymbolDefinitionBuilder _dashSymbolDefinitionBuilder = new _DashSymbolDefinitionBuilder();
    }
}
