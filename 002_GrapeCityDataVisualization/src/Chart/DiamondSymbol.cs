/*
 * Draws a diamond (rhombus) symbol. DiamondSymbolDefinition.createSymbol puts the four vertices at
 * the midpoints of the rectangle's sides and applies a style whose base stroke width is 1 before
 * the caller's style goes on top. It adds a rotation matrix when an angle is given and wraps all
 * three in a DiamondSymbol. DiamondSymbol.render later draws that polygon, passing the matrix to
 * the renderer. DiamondSymbolDefinitionBuilder registers the definition under type "diamond" with
 * priority 10.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 菱形图元
    /// </summary>
    public class DiamondSymbol : Symbol, IDiamondSymbol
    {
        private IPolygonShape m_diamond;

        /// <summary>
        /// 菱形形状
        /// </summary>
        public IPolygonShape diamond
        {
            get { return m_diamond; }
            private set { m_diamond = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DiamondSymbol(IPolygonShape diamond, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.diamond = diamond;
        }

        /// <summary>
        /// 渲染当前图元
        /// </summary>
        public override void render(IRender render, IRenderContext context)
        {
            // beginTransform and restoreTransform bracket the whole render. Inside it, base.render
            // runs before the polygon is drawn, which is the reverse of the order DotSymbol uses.
            render.beginTransform();

            base.render(render, context);
            // The polygon's points are split into parallel x and y arrays in vertex order. The
            // stored matrix is passed to drawPolygon, so any rotation is applied at draw time and
            // the points themselves stay unrotated.
            var xs = this.diamond.points.map(p => p.x);
            var ys = this.diamond.points.map(p => p.y);
            render.drawPolygon(xs, ys, null, this.matrix);

            render.restoreTransform();
        }
    }

    /// <summary>
    /// 菱形图元定义
    /// </summary>
    public class DiamondSymbolDefinition : ISymbolDefinition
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
        public DiamondSymbolDefinition()
        {
            this.type = "diamond";
        }

        /// <summary>
        /// 使用指定的参数创建图元实例
        /// </summary>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            //创建菱形
            var points = new List<IPoint>();
            // The vertices go left, smaller-y, right, larger-y around the centre. For example,
            // centre (10,10) with width 8 and height 6 gives (6,10), (10,7), (14,10), (10,13), so
            // the diamond touches the middle of each rectangle side.
            points.push(DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * 0.5, rectangle.center.y));
            points.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y - rectangle.height * 0.5));
            points.push(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.5, rectangle.center.y));
            points.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y + rectangle.height * 0.5));
            var diamond = new _PolygonShape(points);

            //创建样式         
            var diamondStyle = _StyleUtility._buildStyle(
                null,
                null,
                null,
                null,
                1.0,
                null,
                null
            );
            // The caller's style is applied onto a base style built with 1.0 in the same argument
            // slot that the dash symbol fills with 2.0.
            _StyleUtility._applyAllStyle(diamondStyle, style);

            //创建 transform
            IMatrix matrix = null;
            // The angle is taken in degrees and rotated about the rectangle centre; a null angle
            // leaves the matrix null, and DiamondSymbol then passes null to drawPolygon.
            if (angle != null)
            {
                matrix = new Matrix();
                matrix.rotate((double)angle * Math.PI / 180, rectangle.center);
            }

            return new DiamondSymbol(diamond, diamondStyle, matrix, rectangle);
        }
    }

    /// <summary>
    /// 菱形图元定义构建器
    /// </summary>
    public class DiamondSymbolDefinitionBuilder : ISymbolDefinitionBuilder
    {
        /// <summary>
        /// 菱形图元定义构建者的实例
        /// </summary>
        public static readonly DiamondSymbolDefinitionBuilder _diamondSymbolDefinitionBuilder = new DiamondSymbolDefinitionBuilder();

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
        public DiamondSymbolDefinitionBuilder()
        {
            this.name = "Diamond Symbol Definition Builder";
            this.type = "diamond";
            // The priority is 10 here, against 40 for the dot builder and 80 for the dash builder.
            this.priority = 10;
        }

        /// <summary>
        /// 创建定义
        /// </summary>
        public ISymbolDefinition buildSymbolDefinition()
        {
            return new DiamondSymbolDefinition();
        }

        /// <summary>
        /// 根据指定的查询接口名获取指定的接口
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            // The builder answers for itself under "IPlugin" or "ISymbolDefinitionBuilder"; every
            // other name gets null.
            if (name == "IPlugin" || name == "ISymbolDefinitionBuilder")
            {
                return this;
            }

            return null;
        }
    }
}
