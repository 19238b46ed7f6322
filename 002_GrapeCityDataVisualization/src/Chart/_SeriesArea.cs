/*
 * Splits the area between an upper and a lower line of points into pieces wherever the two lines
 * cross. A callback passed to the constructor builds each piece. _createSeriesAreaPieces turns
 * valid locations into drawing points and tests each upper segment against each lower segment for
 * an intersection. It cuts the location lists at each crossing, and whatever follows the last cut
 * becomes the final piece.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _SeriesArea<TLocation, TSeriesAreaPiece> : _BaseSeriesArea<TLocation, TSeriesAreaPiece>,
    ICrossPointSplitSeriesArea<TLocation>, ISeriesArea, IAreaSeriesSegment<TLocation>, IWithLocations<TLocation>
    where TLocation : class, IXyLocation
    where TSeriesAreaPiece : class, ISeriesAreaPiece
  {
    private readonly ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea<TLocation>, TLocation, TSeriesAreaPiece> _createSeriesAreaPieceCallback;
    public _SeriesArea(IAreaSeriesGraphicShapeView owner,
      List<TLocation> upperPoints, List<TLocation> lowerPoints,
      ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea<TLocation>, TLocation, TSeriesAreaPiece> createSeriesAreaPieceCallback) :
      base(owner, upperPoints, lowerPoints)
    {
      this._createSeriesAreaPieceCallback = createSeriesAreaPieceCallback;
    }

    protected override List<TSeriesAreaPiece> _createSeriesAreaPieces(IReadOnlyList<TLocation> upperPoints, IReadOnlyList<TLocation> lowerPoints)
    {
      List<TSeriesAreaPiece> resList = new List<TSeriesAreaPiece>();
      var upperPointsR = upperPoints.map(a =>
      {
        var x = a._getX();
        var y = a._getY();
        if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
          return DrawingFactory.buildPoint(x.Value, y.Value);
        return null;
      }).filter(a => a != null);
      var lowerPointsR = lowerPoints.map(a =>
      {
        var x = a._getX();
        var y = a._getY();
        if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
          return DrawingFactory.buildPoint(x.Value, y.Value);
        return null;
      }).filter(a => a != null);

      // If any lower location is a range-area point that reports a negative range, the crossing
      // search is skipped and the whole area becomes one piece.
      var hasConvertType = lowerPoints.some(a => a is IRangeAreaPoint && (a as IRangeAreaPoint)._hasNegativeRange());
      var start1 = 0;
      var start2 = 0;
      // Holds the previous crossing, which becomes the start boundary of the next piece; it is
      // null for the first piece.
      IPoint crossPoint2 = null;
      for (var j = 0; j < upperPoints.Count - 1 && !hasConvertType; j++)
      {
        for (var k = 0; k < lowerPoints.Count - 1; k++)
        {
          var p1 = upperPointsR.get(j);
          var p2 = upperPointsR.get(j + 1);
          var p3 = lowerPointsR.get(k);
          var p4 = lowerPointsR.get(k + 1);
          var crossPoint1 = _AlgorithmUtils._getCrossPoint(p1, p2, p3, p4);
          if (crossPoint1 != null)
          {
            // A crossing equal to the first point of either segment does not cut the area.
            if (!crossPoint1.equalsWith(p1) && !crossPoint1.equalsWith(p3))
            {
              // The piece takes upper locations start1 through j and lower locations start2
              // through k. For example, with no earlier cut, a crossing on upper segment 2–3 and
              // lower segment 1–2 yields upper 0..2 and lower 0..1, then sets start1 to 3 and
              // start2 to 2.
              var upperPoints_ = new List<TLocation>();
              for (var l = start1; l <= j; l++)
              {
                upperPoints_.push(upperPoints.get(l));
              }
              var lowerPoints_ = new List<TLocation>();
              for (var l1 = start2; l1 <= k; l1++)
              {
                lowerPoints_.push(lowerPoints.get(l1));
              }
              var seriesAreaPiece =
                this._createSeriesAreaPiece(this, upperPoints_, lowerPoints_, crossPoint2, crossPoint1);
              resList.push(seriesAreaPiece);
              start1 = j + 1;
              start2 = k + 1;
              crossPoint2 = crossPoint1;
            }
          }
        }
      }
      // The locations left after the last cut, or all of them when nothing crossed, form the last
      // piece, which has no end crossing.
      List<TLocation> upperPoints2 = new List<TLocation>();
      List<TLocation> lowerPoints2 = new List<TLocation>();
      for (var i = start1; i < upperPoints.Count; i++)
      {
        upperPoints2.push(upperPoints.get(i));
      }
      for (var i = start2; i <= lowerPoints.Count - 1; i++)
      {
        lowerPoints2.push(lowerPoints.get(i));
      }

      var seriesAreaPiece1 =
        this._createSeriesAreaPiece(this, upperPoints2, lowerPoints2, crossPoint2, null);
      resList.push(seriesAreaPiece1);

      return resList;
    }

    /// <summary>
    /// Forwards to the stored callback, with crossPoint1 as the start boundary and crossPoint2 as
    /// the end boundary; either may be null.
    /// </summary>
    protected TSeriesAreaPiece _createSeriesAreaPiece(ICrossPointSplitSeriesArea<TLocation> owner, List<TLocation> upperPoints,
      List<TLocation> lowerPoints, IPoint crossPoint1, IPoint crossPoint2)
    {
      return this._createSeriesAreaPieceCallback(owner, upperPoints, lowerPoints, crossPoint1, crossPoint2);
    }
  }
}
