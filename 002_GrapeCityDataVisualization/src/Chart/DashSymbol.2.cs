/*
 * Builds a horizontal line-segment ("dash") symbol. DashSymbolDefinition.createSymbol turns a
 * bounding rectangle, a caller style and an optional angle into a two-point polyline through the
 * rectangle's centre. It then applies a style whose base stroke width is 2 and adds an optional
 * rotation matrix, and wraps these in a DashSymbol. DashSymbolDefinitionBuilder registers that
 * definition under type "dash" with priority 80 and hands out new definitions on request.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 线形图元定义
    /// </summary>
    public class DashSymbolDefinition : ISymbolDefinition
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
        public DashSymbolDefinition()
        {
            this.type = "dash";
        }

        /// <summary>
        /// 使用指定的参数创建图元实例
        /// </summary>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            //创建折线
            var points = new List<IPoint>();
            // The endpoints lie half a width either side of the centre at the centre's own y, so
            // the line spans the full rectangle width and the rectangle height is ignored; for
            // example, centre (10,5) and width 8 give (14,5) and (6,5).
            points.push(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.5, rectangle.center.y));
            points.push(DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * 0.5, rectangle.center.y));

            //创建样式         
            var dashStyle = _StyleUtility._buildStyle(
                null,
                null,
                null,
                null,
                2.0,
                null,
                null
            );
            // The caller's style is applied to the base style before the polyline is created,
            // because the polyline reads its width from dashStyle.strokeWidth on the next line.
            _StyleUtility._applyAllStyle(dashStyle, style);

            var polyline = new _PolylineShape(points, dashStyle.strokeWidth);

            //创建 transform
            IMatrix matrix = null;
            // The angle is in degrees and is turned into radians for a rotation about the
            // rectangle centre; for example, 90 gives π/2. With no angle the matrix stays null.
            if (angle != null)
            {
                matrix = new Matrix();
                matrix.rotate((double)angle * Math.PI / 180, rectangle.center);
            }

            return new DashSymbol(polyline, dashStyle, matrix, rectangle);
        }
    }

    /// <summary>
    /// Dash 类型的构建器
    /// </summary>
    public class DashSymbolDefinitionBuilder : ISymbolDefinitionBuilder
    {
        /// <summary>
        /// dash 类型图元定义构建者的实例
        /// </summary>
        public static readonly DashSymbolDefinitionBuilder _dashSymbolDefinitionBuilder = new DashSymbolDefinitionBuilder();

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
        public DashSymbolDefinitionBuilder()
        {
            this.name = "Dash Symbol Definition Builder";
            this.type = "dash";
            // The builder only sets its name, type and priority here, and these cannot be changed
            // from outside because the setters are private.
            this.priority = 80;
        }

        /// <summary>
        /// 创建定义
        /// </summary>
        public ISymbolDefinition buildSymbolDefinition()
        {
            return new DashSymbolDefinition();
        }

        /// <summary>
        /// 根据指定的查询接口名获取指定的接口
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            // Only these two names return the builder itself; any other name, including null, gets
            // null.
            if (name == "IPlugin" || name == "ISymbolDefinitionBuilder")
            {
                return this;
            }

            return null;
        }
    }
}
