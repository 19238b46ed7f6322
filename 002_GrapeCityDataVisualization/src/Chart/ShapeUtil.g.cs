using GrapeCity.DataVisualization.Chart;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Accessibility;
using GrapeCity.DataVisualization.Chart.Annotations;
using GrapeCity.DataVisualization.Chart.Behaviors;
using GrapeCity.DataVisualization.Chart.Cartesian;
using GrapeCity.DataVisualization.Chart.Cartesian.Axes;
using GrapeCity.DataVisualization.Chart.Cartesian.Grids;
using GrapeCity.DataVisualization.Chart.Cartesian.Graphs.Graphs;
using GrapeCity.DataVisualization.Chart.Cartesian.Graphs.Labels;
using GrapeCity.DataVisualization.Chart.Cartesian.Layout;
using GrapeCity.DataVisualization.Chart.Cartesian.Points;
using GrapeCity.DataVisualization.Chart.Cartesian.Ranges;
using GrapeCity.DataVisualization.Chart.Common.Touch;
using GrapeCity.DataVisualization.Chart.Containers;
using GrapeCity.DataVisualization.Chart.Core;
using GrapeCity.DataVisualization.Chart.Core.ChartTypes;
using GrapeCity.DataVisualization.Chart.Core.Models;
using GrapeCity.DataVisualization.Chart.Core.Models.Data;
using GrapeCity.DataVisualization.Chart.Core.Models.DataTransform;
using GrapeCity.DataVisualization.Chart.Extensions;
using GrapeCity.DataVisualization.Chart.Fills;
using GrapeCity.DataVisualization.Chart.Flowchart;
using GrapeCity.DataVisualization.Chart.Flowchart.Shapes;
using GrapeCity.DataVisualization.Chart.Geometries;
using GrapeCity.DataVisualization.Chart.GeometriesLib;
using GrapeCity.DataVisualization.Chart.Global;
using GrapeCity.DataVisualization.Chart.HtmlElements;
using GrapeCity.DataVisualization.Chart.IntelligentSpace;
using GrapeCity.DataVisualization.Chart.Layout;
using GrapeCity.DataVisualization.Chart.Legends;
using GrapeCity.DataVisualization.Chart.Localization;
using GrapeCity.DataVisualization.Chart.Localization.NumberToTextConverter;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.Options.PolarDataTransformStrategys;
using GrapeCity.DataVisualization.Chart.Overlay;
using GrapeCity.DataVisualization.Chart.Painters;
using GrapeCity.DataVisualization.Chart.Palettes;
using GrapeCity.DataVisualization.Chart.Plugins;
using GrapeCity.DataVisualization.Chart.Polar;
using GrapeCity.DataVisualization.Chart.Polar.Axis;
using GrapeCity.DataVisualization.Chart.Polar.Grid;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Chart.Symbols;
using GrapeCity.DataVisualization.Chart.Themes;
using GrapeCity.DataVisualization.Chart.Tooltips;
using GrapeCity.DataVisualization.Chart.Touch;
using GrapeCity.DataVisualization.Infra;
using GrapeCity.DataVisualization.Infra.CoreDefinition.Geometries;
using GrapeCity.DataVisualization.Infra.CoreDefinition.Graphics;
using GrapeCity.DataVisualization.Infra.CoreDefinition.Language;
using GrapeCity.DataVisualization.Infra.Defs;
using GrapeCity.DataVisualization.Infra.IntelligentSpace;
using GrapeCity.DataVisualization.Infra.Paints;
using GrapeCity.DataVisualization.Infra.Paints.Gradients;
using GrapeCity.DataVisualization.Infra.Touch;
using GrapeCity.DataVisualization.Infra.Utils;
using GrapeCity.DataVisualization.Infra.Variants;
using GrapeCity.DataVisualization.Interop;
using GrapeCity.DataVisualization.KeyValue;
using GrapeCity.DataVisualization.Process;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ShapeUtil
    {
        public const double PRECISION = 1e-8;

		public static bool segmentsIntersect(IPoint a, IPoint b, IPoint c, IPoint d)
        {
            if (Math.min(a.x, b.x) > Math.max(c.x, d.x))
            {
                return false;
            }

            if (Math.min(a.y, b.y) > Math.max(c.y, d.y))
            {
                return false;
            }

            if (Math.min(c.y, d.y) > Math.max(a.y, b.y))
            {
                return false;
            }

            if (Math.min(c.x, d.x) > Math.max(a.x, b.x))
            {
                return false;
            }

            var res1 = (c.x - a.x) * (b.y - a.y) - (b.x - a.x) * (c.y - a.y);
            var res2 = ((d.x - a.x) * (b.y - a.y) - (b.x - a.x) * (d.y - a.y));
            var res3 = (a.x - c.x) * (d.y - c.y) - (d.x - c.x) * (a.y - c.y);
            var res4 = ((b.x - c.x) * (d.y - c.y) - (d.x - c.x) * (b.y - c.y));

            if (res1 * res2 <= 0 && res3 * res4 <= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
		/// 获取两个线段的交点
		/// </summary>
		public static IPoint getSegmentsIntersection(IPoint a, IPoint b, IPoint c, IPoint d)
        {
            double delta1, delta2, delta3, delta4;

            var A1 = b.y - a.y;
            var B1 = a.x - b.x;
            var C1 = A1 * a.x + B1 * a.y;
            var A2 = d.y - c.y;
            var B2 = c.x - d.x;
            var D = A1 * B2 - B1 * A2;


            if (D == 0)
            {
                return null;
            }
            var C2 = A2 * c.x + B2 * c.y;
            delta1 = A2 * a.x + B2 * a.y - C2;
            delta2 = A2 * b.x + B2 * b.y - C2;

            if (delta1 * delta2 >= 0)
            {
                return null;
            }

            delta3 = A1 * c.x + B1 * c.y - C1;
            delta4 = A1 * d.x + B1 * d.y - C1;

            if (delta3 * delta4 >= 0)
            {
                return null;
            }

            double k = delta1 / D;
            double dy = k * B1;
            double dx = -k * A1;
            var result = DrawingFactory.buildPoint(a.x + dy, a.y + dx);
            return result;
        }

        public static IPoint getLinesIntersection(IPoint a, IPoint b, IPoint c, IPoint d)
        {
            var D = (b.y - a.y) * (d.x - c.x) - (a.x - b.x) * (c.y - d.y);

            if (D == 0)
            {
                return null;
            }

            double x1,y1;
            x1 = ((b.x - a.x) * (d.x - c.x) * (c.y - a.y) + (b.y - a.y) * (d.x - c.x) * a.x - (d.y - c.y) * (b.x - a.x) * c.x) / D;
            y1 = -((b.y - a.y) * (d.y - c.y) * (c.x - a.x) + (b.x - a.x) * (d.y - c.y) * a.y - (d.x - c.x) * (b.y - a.y) * c.y) / D;

            return DrawingFactory.buildPoint(x1, y1);
        }

        public static double sweep(IPoint A, IPoint B)
        {
            IVector2d OX;
            var AB = _Vector2dFactory._buildVectorByTwoPoints(A.x, A.y, B.x, B.y);
            OX = _Vector2dFactory._buildHorizontalVector();
            var cos = Math.acos(AB._dot(OX) / AB._magnitude());
            if (AB._cross(OX) > 0)
            {
                cos = _Utility._PI2 - cos;
            }
            return cos;
        }

		/// <summary>
		/// 求点到直线的距离
		/// </summary>
		/// <param name="p">外部点</param>
		/// <param name="a">直线上的点1</param>
		/// <param name="b">直线上的点2</param>
		public static double DisPointToLine(IPoint p, IPoint a, IPoint b)
        {
            var OA = _Vector2dFactory._buildVectorByTwoPoints(a.x, a.y, b.x, b.y);
            var OB = _Vector2dFactory._buildVectorByTwoPoints(a.x, a.y, p.x, p.y);
            return Math.abs(OA._cross(OB)) / OA._magnitude();
        }

		/// <summary>
		/// 求点到线段的距离
		/// </summary>
		/// <param name="p">点</param>
		/// <param name="a">线段钟的点1</param>
		/// <param name="b">线段钟的点2</param>
		public static double DisPointToSegement(IPoint p, IPoint a, IPoint b)
        {
            var x1 = a.x;
            var y1 = a.y;
            var x2 = b.x;
            var y2 = b.y;

            var cross = (x2 - x1) * (p.x - x1) + (y2 - y1) * (p.y - y1);

			//钝角，点在直线外部（向量夹角大于90度，一定是钝角）
			if (cross <= 0)
            {
                return Math.sqrt((p.x - x1) * (p.x - x1) + (p.y - y1) * (p.y - y1));
            }

            var d2 = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);

			if (cross >= d2)
            {
                return Math.sqrt((p.x - x2) * (p.x - x2) + (p.y - y2) * (p.y - y2));
            }

            var r = cross / d2;

			//投影点
			var pxx = x1 + (x2 - x1) * r;
            var pyy = y1 + (y2 - y1) * r;

            var dd = Math.sqrt((p.x - pxx) * (p.x - pxx) + (p.y - pyy) * (p.y - pyy));

            return dd;
        }

		public static double DisPointToPoint(IPoint a , IPoint b)
        {
            return Math.sqrt(Math.pow(b.x - a.x, 2) + Math.pow(b.y - a.y,2));
        }
		
        public static double DisPointToPointSquare(IPoint a, IPoint b)
        {
            return Math.pow(b.x - a.x, 2) + Math.pow(b.y - a.y, 2);
        }

        public static IPoint endPoint(IPoint start,IVector2d direction,double distance)
        {
            var direction1 = direction._scalar(distance / direction._magnitude());
            return DrawingFactory.buildPoint(direction1._x + start.x, direction1._y + start.y);
        }

        public static IPoint farthestPoint(IPoint from, List<IPoint> to)
        {
            var maxDis = double.MinValue;
            IPoint result = null;
            foreach (var p in to)
            {
                var dis = DisPointToPointSquare(from, p);
                if (dis > maxDis)
                {
                    maxDis = dis;
                    result = p;
                }
            }

            return result;
        }

        public static IPoint nearestPoint(IPoint from, List<IPoint> to)
        {
            var minDis = double.MaxValue;
            IPoint result = null;
            foreach (var p in to)
            {
                var dis = DisPointToPointSquare(from, p);
                if (dis< minDis)
                {
                    minDis = dis;
                    result = p;
                }
            }

            return result;
        }
        #region ISymboLayoutFinder



        /// <returns>
        /// 如果strokeWidth小于HITTEST_MINSTROKEWIDTH = 6, 则应该返回HITTEST_STROKEWID_PADDING = 12
        /// 否则应该返回小于等于strokeWidth
        /// </returns>
        public static double _getAppropriateHitestPaddingBy(double? strokeWidth)
        {
            
            if (strokeWidth == null)
            {
                strokeWidth = 1;
            }
            if (strokeWidth < 6)
            {
                return 12;
            }
            else 
            {
                return strokeWidth.Value / 2;
            }
        }

        #endregion

        #region IShapeBehavior
        /// <summary>
        /// 获得形状的点，如果不存在则返回null
        /// </summary>
        public static List<IPoint> _getShapePoints(IShape shape)
        {
            if (shape != null)
            {
                var provider = shape.queryInterface<IShapePointsAccesser>(IShapePointsAccesser._name);
                {
                    if (provider != null)
                    {
                        return provider._getPoints();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// _shapeContainsPoint
        /// </summary>
        public static bool _shapeContainsPoint(IShape shape, IPoint point)
        {
            if (shape != null && point != null)
            {
                var provider = shape.queryInterface<IShapeBehavior>(IShapeBehavior._name);
                {
                    if (provider != null)
                    {
                        return provider._contains(point);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// _shapeStrokeContainsPoint
        /// </summary>
        public static bool _shapeStrokeContainsPoint(IShape shape, IPoint point)
        {
            if (shape != null && point != null)
            {
                var provider = shape.queryInterface<IShapeBehavior>(IShapeBehavior._name);
                {
                    if (provider != null)
                    {
                        return provider._containsInStroke(point);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// _whetherIntersect
        /// </summary>
        public static bool _whetherIntersect(IShape a, IShape b)
        {
            if (a != null && b != null)
            {
                var provider = a.queryInterface<IShapeBehavior>(IShapeBehavior._name);
                {
                    if (provider != null)
                    {
                        return provider._intersectsWith(b);
                    }
                }
            }

            return false;
        }
        #endregion
    }
}
