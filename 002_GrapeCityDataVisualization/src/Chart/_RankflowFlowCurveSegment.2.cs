/*
 * Turns the rectangles of the segment's symbol points into one closed polygon and hit-tests points
 * against it. The constructor builds the outline once through _buildShapePoints and stores it in
 * _points, which _contains then reads on every call without rebuilding it.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public  partial class _RankflowFlowCurveSegment : _BaseSeriesCurveSegment< ISeriesCurve,IRankflowNodeView>,ILineAspectSeriesCurveSegment
	{
		public _RankflowFlowCurveSegment( ISeriesCurve  owner, System.Collections.Generic.List< IRankflowNodeView>  pointViews, IStyle  style) : base(owner,pointViews,style)
		{
			this._points = this._buildShapePoints();
		}
		/// <summary>
		/// Walks the points in list order along their top edges, then back along their bottom
		/// edges, so the outline follows the band without crossing itself. For rects (0,0)-(10,20)
		/// and (50,5)-(60,25) the result is
		/// (0,0),(10,0),(50,5),(60,5),(60,25),(50,25),(10,20),(0,20),(0,0).
		/// </summary>
		private System.Collections.Generic.List< IPoint> _buildShapePoints()
		{
			var topPoints = new System.Collections.Generic.List< IPoint>();
			System.Collections.Generic.List< IPoint> bottomPoints = null;
			double left = 0;
			double right = 0;
			double top = 0;
			double bottom = 0;
			System.Nullable< double>  x = null;
			System.Nullable< double>  y = null;
			if ((this._symbolPoints.Count>1))
			{
				bottomPoints = new System.Collections.Generic.List< IPoint>();
				foreach (var p/* p*/ in this._symbolPoints)
				{
					x = p._getX();
					y = p._getY();
					// A point that is missing x or y, or has no rectangle, adds no corners and is
					// skipped.
					if ((((x.HasValue?0:1) == 0)&&((y.HasValue?0:1) == 0)))
					{
						var rect/* rect*/ = p._getRect();
						if ((((rect!=null?0:1) == 0)))
						{
							left = (double)(rect.left);
							top = (double)(rect.top);
							right = (double)(rect.right);
							bottom = (double)(rect.bottom);
							ArrayExtension.push(topPoints,DrawingFactory.buildPoint(left, top));
							ArrayExtension.push(bottomPoints,DrawingFactory.buildPoint(left, bottom));
							ArrayExtension.push(topPoints,DrawingFactory.buildPoint(right, top));
							ArrayExtension.push(bottomPoints,DrawingFactory.buildPoint(right, bottom));
						}
					}
				}
			}
			var points = ArrayExtension.concat(topPoints,ArrayExtension.reverse(bottomPoints));
			if ((((points.Count>0?0:1) == 0)))
			{
				// Repeating the first point closes the ring, so the last edge runs back to the
				// start.
				ArrayExtension.push(points,ArrayExtension.get(points,0));
			}
			return points;
		}
		public override bool _contains( IPoint  point)
		{
			if ((PointExtension.isPointsContains(point,this._points)))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
