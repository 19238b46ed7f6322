/*
 * Static chart helpers for geometry and for copying property values between objects.
 * Point-in-polygon tests use ray casting. The centroid is computed from signed triangle areas.
 * Rectangles and ring sectors are sampled into polylines. The clone methods walk a dictionary or
 * JsonElement tree and write leaves onto a target through the _NativeExtension getters and
 * setters. They descend only into nested properties the target already holds, converting JSON
 * leaves with getValue and getArrayValue.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart
{
	class _NativeMethodHelper2
	{
		public static bool isPointInPolygon(IPoint point, List<IPoint> polygon)
		{
			// An empty polygon returns false here, before polygon[0] is read.
			if ((((polygon.Count == 0) ? 0 : 1) == 0))
			{
				return false;
			}
			// A bounding box is built first so points outside it are rejected without walking
			// every edge.
			var minX = polygon[0].x;
			var minY = polygon[0].y;
			var maxX = polygon[0].x;
			var maxY = polygon[0].y;

			for (var i = 1; i < polygon.Count; i += 1)
			{
				var p = polygon[i];
				minX = Math.Min(p.x, minX);
				maxX = Math.Max(p.x, maxX);
				minY = Math.Min(p.y, minY);
				maxY = Math.Max(p.y, maxY);
			}

			if (point.x < minX || point.x > maxX || point.y < minY || point.y > maxY)
			{
				return false;
			}

			var inside = false;
			// j trails i, so edge (j,i) covers every side, including the closing side from the
			// last vertex to the first. An edge counts when it straddles the point's horizontal
			// line and crosses it to the right of the point. The straddle test also keeps the
			// divisor nonzero. For example, with square (0,0),(2,0),(2,2),(0,2) and point (1,1),
			// only the right side crosses (at x=2 > 1), so the result is true.
			for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i, i = i + 1)
			{
				if (((polygon[i].y > point.y) != (polygon[j].y > point.y)) &&
					(point.x <
						(((polygon[j].x - polygon[i].x) * (point.y - polygon[i].y)) / (polygon[j].y - polygon[i].y)) +
						polygon[i].x))
				{
					inside = !inside;
				}
			}
			return inside;
		}

		/// <summary>
		/// Same ray-casting test over parallel coordinate lists. xs must be non-empty and ys at
		/// least as long as xs.
		/// </summary>
		public static bool isPointInPolygon(IPoint point, List<double> xs, List<double> ys)
		{

			var minX = xs[0];
			var minY = ys[0];
			var maxX = xs[0];
			var maxY = ys[0];

			for (var i = 1; i < xs.Count; i += 1)
			{
				var x = xs[i];
				minX = Math.Min(x, minX);
				maxX = Math.Max(x, maxX);
				var y = ys[i];
				minY = Math.Min(y, minY);
				maxY = Math.Max(y, maxY);
			}

			if (point.x < minX || point.x > maxX || point.y < minY || point.y > maxY)
			{
				return false;
			}

			var inside = false;
			for (int i = 0, j = xs.Count - 1; i < xs.Count; j = i, i = i + 1)
			{
				if (((ys[i] > point.y) != (ys[j] > point.y)) &&
					(point.x <
						(((xs[j] - xs[i]) * (point.y - ys[i])) / (ys[j] - ys[i])) +
						xs[i]))
				{
					inside = !inside;
				}
			}
			return inside;
		}

		public static IPoint geometricCentroid(List<double> arrX, List<double> arrY)
		{
			double x = 0, y = 0;
			double a = 0, aSum = 0;
			double x1, x2, y1, y2;


			// The index runs to Count and wraps with modulo, so the last pass pairs vertex 0 with
			// the final vertex. Both a and aSum carry the same sign, so the winding direction
			// cancels out. For the triangle (0,0),(2,0),(0,2), aSum is -2 and x is -4/3, which
			// gives (2/3, 2/3).
			for (var i = 1; i <= arrX.Count; i += 1)
			{
				x1 = arrX[i % arrX.Count];
				y1 = arrY[i % arrY.Count];
				x2 = arrX[(i - 1) % arrX.Count];
				y2 = arrY[(i - 1) % arrY.Count];
				a = (x1 * y2 - x2 * y1) / 2;
				aSum += a;
				x += a * (x1 + x2) / 3;
				y += a * (y1 + y2) / 3;
			}

			x /= aSum;
			y /= aSum;

			return (new _Point(x, y));
		}

		public static IPolyline rectangleToPolyline(IRectangle rect, double stretch)
		{
			var x = new List<double>();
			var points = new List<(double, double)>
			{
				(rect.left, rect.top),
				(rect.right, rect.top),
				(rect.right, rect.bottom),
				(rect.left, rect.bottom),
				(rect.left, rect.top)
			};
			var y = new List<double>();
			var length = points.Count;

			// Each of the four sides yields stretch/32 samples, starting at its first corner; its
			// end corner comes from the next side. With stretch 64, each side gives its corner and
			// midpoint, 8 points in all. A stretch of 0 or less yields no points.
			for (var i = 0; i < length - 1; i += 1)
			{
				var p1 = points[i];
				var p2 = points[i + 1];
				for (var j = 0; j < (stretch / 32); j++)
				{
					x.push((p1.Item1 + ((p2.Item1 - p1.Item1) / (stretch / 32)) * j));
					y.push((p1.Item2 + ((p2.Item2 - p1.Item2) / (stretch / 32)) * j));
				}
			}

			return new _Polyline(x, y);
		}

		public static IPolyline circleToPolyline(double startAngle, double endAngle, double r1, double r2, IPoint center, int stretch)
		{

			var outerX = new List<double> { };
			var outerY = new List<double> { };
			var innerX = new List<double> { };
			var innerY = new List<double> { };
			var sAngle = startAngle;
			var eAngle = endAngle;
			var outerR = r1;
			var innerR = r2;
			// num/2 is integer division. With stretch 22, the span is split into 10 steps; angles
			// are in radians.
			var num = stretch - 2;
			var sDeg = (eAngle - sAngle) / (num / 2);
			if (sDeg != 0)
			{
				// Doubling the step when it is too small to change sAngle keeps the loop below
				// from never advancing.
				while (sAngle + sDeg == sAngle)
				{
					sDeg = sDeg * 2;
				}
			}
			for (var deg = sAngle; deg < eAngle; deg += sDeg)
			{
				var _x = (Math.Cos(deg) * outerR) + center.x;
				var __x = (Math.Cos(deg) * innerR) + center.x;
				var _y = (Math.Sin(deg) * outerR) + center.y;
				var __y = (Math.Sin(deg) * innerR) + center.y;
				outerX.push(_x);
				innerX.push(__x);
				innerY.push(__y);
				outerY.push(_y);
			}
			// With no samples (for instance, when startAngle is not below endAngle), num copies of
			// the start-angle points on both radii are used instead.
			if (outerX.Count == 0)
			{
				var x_outer_sAngle = TypeScript.Math.cos(sAngle);
				var y_outer_sAngle = TypeScript.Math.sin(sAngle);
				var x_outer_eAngle = (x_outer_sAngle * outerR) + center.x;
				var y_outer_eAngle = (y_outer_sAngle * outerR) + center.y;
				var x_inner_eAngle = (x_outer_sAngle * innerR) + center.x;
				var y_inner_eAngle = (y_outer_sAngle * innerR) + center.y;
				for (var i = 0; i < num; i += 1)
				{
					outerX.push(x_outer_eAngle);
					innerY.push(y_inner_eAngle);
					innerX.push(x_inner_eAngle);
					outerY.push(y_outer_eAngle);
				}
			}

			// The result starts at the first inner point, runs along the outer arc, jumps to the
			// last outer point, then runs back along the inner arc. This closes the sector
			// outline.
			if (outerX.Count > 0)
			{
				outerX.unshift(innerX[0]);
				outerY.unshift(innerY[0]);
				innerX.push(outerX[outerX.Count - 1]);
				innerY.push(outerY[outerY.Count - 1]);
				outerX = outerX.concat(innerX.reverse());
				outerY = outerY.concat(innerY.reverse());
			}
			return new _Polyline(outerX, outerY);
		}

		public static bool isEqual(DataValueType a, DataValueType b)
		{
			return a == b;
		}

		public static bool containsKey<u>(object dic, u key)
		{
			// Only the non-generic IDictionary is checked; any other object gives false.
			if (dic is IDictionary @dic_object)
			{
				return @dic_object.Contains(key);
			}
			return false;
		}

		public static bool toBoolean(object obj)
		{
			//this function implement the js Boolean function
			return ObjectUtil.ToBoolean(obj);
		}

		/// <summary>
		/// A source that is not an IDictionary leaves target unchanged.
		/// </summary>
		public static void clone(object target, object source)
		{
			if (source is IDictionary @source_object)
			{
				clone(target, (IDictionary)@source_object);
			}
		}

		private static void clone(object target, IDictionary source)
		{
			foreach (object key in source.Keys)
			{
				var key_string = key.ToString();
				object value = source[key];
				if (value is JsonElement)
				{
					clone(target, (JsonElement)value, key_string);
				}
				else if (value is IDictionary valueIDictionary)
				{
					var v = _NativeExtension._getPropertyValue(target, key_string);
					if (v != null)
					{
						clone(v, valueIDictionary);
					}
				}
				else
				{
					_NativeExtension._setPropertyValue(target, key_string, value);
				}
			}
		}

		private static void clone(object to, JsonElement from, string name)
		{
			// A JSON object descends into the existing named property and copies each member. Any
			// other kind is converted and assigned.
			if (from.ValueKind == JsonValueKind.Object)
			{
				to = _NativeExtension._getPropertyValue(to, name);
				if (to != null)
				{
					using (var enumerator = from.EnumerateObject().GetEnumerator())
					{
						while (((enumerator.MoveNext() ? 1 : 0) != 0))
						{
							var p = enumerator.Current;
							clone(to, p.Value, p.Name);
						}
					}
				}
			}
			else
			{
				_NativeExtension._setPropertyValue(to, name, getValue(from));
			}
		}

		static object getValue(JsonElement element)
		{
			// Numbers always become double. A JSON object falls through and is returned as the
			// JsonElement itself.
			switch (element.ValueKind)
			{
				case JsonValueKind.Array:
					{
						return getArrayValue(element);
					}
				case JsonValueKind.String:
					{
						return element.GetString();
					}
				case JsonValueKind.Number:
					{
						return element.GetDouble();
					}
				case JsonValueKind.True:
				case JsonValueKind.False:
					{
						return element.GetBoolean();
					}
				case JsonValueKind.Undefined:
				case JsonValueKind.Null:
					{
						return null;
					}
			}
			return element;
		}
		static object getArrayValue(JsonElement element)
		{
			if (element.ValueKind == JsonValueKind.Array)
			{
				// The list type is chosen from the first item, and every item must share that kind
				// for the typed getters to succeed. Empty arrays, and arrays starting with an
				// object, an array or null, give null.
				if (element.GetArrayLength() > 0)
				{
					var item_first = element[0];
					switch (item_first.ValueKind)
					{
						case JsonValueKind.String:
							{
								var list = new List<string>();
								foreach (var e in element.EnumerateArray())
								{
									list.Add(e.GetString());
								}
								return list;
							}
						case JsonValueKind.Number:
							{
								var list = new List<double> { };
								foreach (var e in element.EnumerateArray())
								{
									list.Add(e.GetDouble());
								}
								return list;
							}
						case JsonValueKind.True:
						case JsonValueKind.False:
							{
								var list = new List<bool>();
								foreach (var e in element.EnumerateArray())
								{
									list.Add(e.GetBoolean());
								}
								return list;
							}
					}
				}
			}
			return null;//nothing to clone
		}

		public static bool arrayEqualsWithoutLength(List<double> a, List<double> b)
		{
			// Despite the name, lists of different lengths or a null list return false. Items
			// compare with ==, so NaN never matches.
			if (a == null || b == null || a.Count != b.Count)
			{
				return false;
			}

			for (int i = 0, l = a.Count; i < l; ++i)
			{
				if (a[i] != b[i])
				{
					return false;
				}
			}

			return true;
		}
	}
}
