/*
 * Defines the "box" symbol kind and a plugin builder that produces it. createSymbol turns a
 * bounding rectangle, a caller style and an optional angle in degrees into a _BoxSymbol. That
 * symbol holds a rectangle shape filling the bounds, a style built by _StyleUtility and then run
 * through _applyAllStyle with the caller's style, and a rotation matrix when an angle is given.
 * The builder exists as one static instance, and each of its buildSymbolDefinition calls returns a
 * new definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BoxSymbolDefinition : ISymbolDefinition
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

        public _BoxSymbolDefinition()
        {
            type = "box";
        }

        /// <summary>
        /// The rectangle sizes the shape, centered on rectangle.center with its full width and
        /// height, and is also handed to the symbol as its bounds; symbolLayout is not read here.
        /// </summary>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            var shape = new _RectangleShape(rectangle.center.x, rectangle.center.y, rectangle.width ,rectangle.height, 0);
            // The default style is built first and the caller's style is applied to it second, so
            // the caller's values are applied last.
            var finalStyle = _StyleUtility._buildStyle(null, null, null, null, 1);
            _StyleUtility._applyAllStyle(finalStyle, style);

            // With no angle the matrix stays null and the symbol is unrotated; otherwise degrees
            // become radians, so 90 becomes PI/2, and the rotation pivots on the rectangle's
            // center.
            IMatrix m = null;
            if (angle != null)
            {
                m = new Matrix();
                m.rotate(angle.Value * TypeScript.Math.PI / 180, rectangle.center);
            }
            return new _BoxSymbol(shape, finalStyle, m, rectangle);
        }
    }
    public class _BoxSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IPlugin
    {
        private string _name;
        private string _type;
        private double _priority;

        public _BoxSymbolDefinitionBuilder()
        {
            name = "boxSymbolBuilder";
            type = _BuildinSymbolDefinitionBuilderCollection._pluginType;
            priority = 0;
        }


        public ISymbolDefinition buildSymbolDefinition()
        {
            return new _BoxSymbolDefinition();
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
        /// Matches the name exactly and case-sensitively; any other name, null included, returns
        /// null.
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
        /// The shared builder instance, created when the type is initialized, with name
        /// boxSymbolBuilder, the collection's plugin type and priority 0.
        /// </summary>
        public static readonly _BoxSymbolDefinitionBuilder _boxSymbolDefinitionBuilder = new _BoxSymbolDefinitionBuilder();
    }
}
