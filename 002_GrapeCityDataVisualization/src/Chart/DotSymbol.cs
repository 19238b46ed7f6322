/*
 * Draws an elliptical dot symbol. DotSymbolDefinition.createSymbol builds an arc around the
 * rectangle centre whose radii are a quarter of the rectangle's width and height, so the dot
 * covers the middle half of each dimension. It then applies a style whose base stroke width is 1
 * before the caller's style, adds an optional rotation, and wraps these in a DotSymbol.
 * DotSymbol.render draws the ellipse inside a begin/restore transform pair.
 * DotSymbolDefinitionBuilder registers the definition under type "dot" with priority 40.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 圆形图元
    /// </summary>
    public class DotSymbol : Symbol, IDotSymbol
    {
        private IArcShape m_dot;

        /// <summary>
        /// 圆点
        /// </summary>
        public IArcShape dot
        {
            get { return m_dot; }
            private set { m_dot = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DotSymbol(IArcShape dot, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.dot = dot;
        }

        /// <summary>
        /// 渲染当前图元
        /// </summary>
        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();

            // Only the arc's centre and its two radii reach the renderer; for a 20×12 rectangle
            // these radii are 5 and 3. The ellipse is drawn before base.render runs, all within
            // the transform bracket.
            render.drawEllipse(this.dot.center.x, dot.center.y, this.dot.xRadius, this.dot.yRadius, null, this.matrix);
            base.render(render, context);

            render.restoreTransform();
        }
    }

    /// <summary>
    /// 圆形图元定义
    /// </summary>
    public class DotSymbolDefinition : ISymbolDefinition
    {
        string m_type;
        /// <summary>
        /// 类型
        /// </summary>
        public string type
        {
            get { return m_type; }
            private set { m_type = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DotSymbolDefinition()
        {
            this.type = "dot";
        }

        /// <summary>
        /// 使用指定的参数创建图元实例
        /// </summary>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            //创建弧形
            var dot = new _ArcShape(
                rectangle.center,
                rectangle.width / 4.0,
                rectangle.height / 4.0,
                0,
                0,
                _Utility._PI2
            );

            //创建样式         
            var dotStyle = _StyleUtility._buildStyle(
                null,
                null,
                null,
                null,
                1.0,
                null,
                null
            );
            // The caller's style is applied onto the base style, and the result is stored in the
            // symbol for the base class to use.
            _StyleUtility._applyAllStyle(dotStyle, style);

            //创建 transform
            IMatrix matrix = null;
            // A degree angle becomes a rotation in radians about the rectangle centre, and this
            // matrix goes to drawEllipse; without an angle the matrix is null.
            if (angle != null)
            {
                matrix = new Matrix();
                matrix.rotate((double)angle * Math.PI / 180, rectangle.center);
            }

            // The rectangle passed here is the full bounding box, not the smaller ellipse bounds.
            return new DotSymbol(dot, dotStyle, matrix, rectangle);
        }
    }

    /// <summary>
    /// 圆形图元定义构建器
    /// </summary>
    public class DotSymbolDefinitionBuilder : ISymbolDefinitionBuilder
    {
        /// <summary>
        /// 圆点图元定义构建者的实例
        /// </summary>
        public static readonly DotSymbolDefinitionBuilder _dotSymbolDefinitionBuilder = new DotSymbolDefinitionBuilder();

        private string m_name;

        /// <summary>
        /// 名字
        /// </summary>
        public string name
        {
            get { return m_name; }
            private set { m_name = value; }
        }

        private string m_type;

        /// <summary>
        /// 类型
        /// </summary>
        public string type
        {
            get { return m_type; }
            private set { m_type = value; }
        }

        private double m_priority;

        /// <summary>
        /// 优先级
        /// </summary>
        public double priority
        {
            get { return m_priority; }
            private set { m_priority = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DotSymbolDefinitionBuilder()
        {
            this.name = "Dot Symbol Definition Builder";
            this.type = "dot";
            // The builder is created once through the static field above and always uses these
            // fixed values.
            this.priority = 40;
        }

        /// <summary>
        /// 创建定义
        /// </summary>
        public ISymbolDefinition buildSymbolDefinition()
        {
            return new DotSymbolDefinition();
        }

        /// <summary>
        /// 根据指定的查询接口名获取指定的接口
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            // Both accepted names return this builder; anything else returns null.
            if (name == "IPlugin" || name == "ISymbolDefinitionBuilder")
            {
                return this;
            }

            return null;
        }
    }
}
