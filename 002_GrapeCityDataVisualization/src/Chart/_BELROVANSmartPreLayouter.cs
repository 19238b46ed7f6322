/*
 * Chooses which data labels to hide before smart layout, working only on the visible flags of the
 * SmartLabelPack list. Non-circular bar plots get a greedy overlap filter. Other plots get a
 * ring-based bucket count built from the average label size and the plot size or radial axis
 * radius. For radial or polygonal cartesian plots and sunburst plots, labels are then grouped by
 * the angle of their line start around the plot centre, and crowded groups are thinned.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
  public class _BELROVANSmartPreLayouter
  {
    public static void hideSomeLabels(IPlotView plotView, List<SmartLabelPack> labels)
    {
      // Nothing changes when there are fewer than 60 labels, or when labels sit inside; that is
      // judged from the first label only.
      if (labels.Count < 60)
        return;

      if (labels[0].label.option.position == BELROVANPosition.Inside)
      {
        return;
      }

      if (plotView is IBarCartesianPlotView)
      {
        if (!_isCircularStack((IBarCartesianPlotView) plotView))
        {
          // Labels are processed in list order, so earlier labels win. A label is kept only if its
          // shape meets none of the labels already kept. Labels with no shape keep their current
          // flag.
          List<SmartLabelPack> visibleLabels = new List<SmartLabelPack>();
          foreach (var label in labels)
          {
            _RectangleShape shape = label.shape();
            if (shape != null)
            {
              bool flag = false;
              foreach (var visibleLabel in visibleLabels)
              {
                if (_ShapeUtil._whetherIntersect(visibleLabel.shape(), shape))
                {
                  flag = true;
                }
              }
              if (!flag)
              {
                visibleLabels.push(label);
                label.visible = true;
              }
              else
                label.visible = false;
            }
          }
          return;
        }
      }

      //sunburst
      double area = 0;
      {
        foreach (var label in labels)
        {
          var shape = label.shape();
          if (shape != null)
          {
            // Each shape adds (width + height) / 24. Sixty labels of 48 by 24 each add 3, so avg
            // is 3.
            area += (shape.size.width + shape.size.height) / 24.0;
          }
        }
      }

      double avg = area / labels.Count;

      var axisMode = plotView._getDefinition()._plotConfigOption.axisMode;
      IPoint origin = plotView._rectangle().center;
      double d = Math.min(plotView._rectangle().width, plotView._rectangle().height) / 24.0;

      if (plotView is ICartesianPlotView && (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal))
      {
        // On radial or polygonal axes the radial axis radius replaces the plot-size value as the ring
        // measure.
        d = ((plotView as ICartesianPlotView)._xAxisView() as IRadialAxisView)._radius;
      }
      
      // For a 480 by 360 plot, d is 15 and ringArea is about 5655. 5655 / 3 is far above 30, so
      // count is capped at 30. count is not rounded and can be fractional.
      var ringArea = Math.PI*120*d;

      var count = Math.min(ringArea/avg, 30.0);

      // Other plots that reach this point return with their flags unchanged.
      if ((plotView is ICartesianPlotView && (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal)) ||
          (plotView is IHierarchicalPlotView && plotView is ISunburstPlotView))
      {
        var angleBuckets = count;
        var labelsBucket = new List<List<SmartLabelPack>>();

        var degreePerBucket = _Utility._PI2/angleBuckets;
        foreach (var label in labels)
        {
          var lineStart = label.lineStart();
          if (lineStart != null)
          {
            // Labels that have a line start are reset to visible before thinning. Labels without
            // one keep their flag and join no bucket.
            label.visible = true;
            var vector = _Vector2dFactory._buildVectorByTwoPoints(origin.x, origin.y, lineStart.x, lineStart.y);
            double angle = vector._angle(_Vector2dFactory._buildHorizontalVector());
            int index = (int) Math.floor(angle/degreePerBucket);
            // Buckets are created as needed: an index past the end pads the list with empty
            // buckets up to and including that index.
            if (index >= labelsBucket.Count)
            {
              for (int k = labelsBucket.Count; k <= index; k++)
              {
                labelsBucket.push(new List<SmartLabelPack>());
              }
            }
            else if (labelsBucket[index] == null)
            {
              labelsBucket.set(index, new List<SmartLabelPack>());
            }
            labelsBucket[index].push(label);
          }
        }

        // Counts the empty buckets met since the last crowded bucket.
        double emptyPack = 0;
        for (int i = 0; i < labelsBucket.Count; i++)
        {
          var bucket = labelsBucket[i];
          if (bucket != null && bucket.Count > 1)
          {
            double skip = 1.0;
            // A crowded bucket that follows empty ones keeps one more label. A run of up to 144
            // empty buckets gives ceil(n * 0.0069) = 1, so skip becomes 2; the counter then
            // resets.
            if (emptyPack > 0.0)
            {
              skip += Math.ceil(new double?(emptyPack*0.0069));
              emptyPack = 0;
            }
            // Labels from position skip onward are hidden. The earlier ones keep the visible flag
            // set above.
            for (double j = skip; j < bucket.Count; j++)
            {
              bucket[(int) j].visible = false;
            }
          }
          else
          {
            // A bucket with a single label hides nothing and does not count as empty.
            if (bucket == null || bucket.Count == 0)
            {
              emptyPack++;
            }
          }
        }
      }
    }

    private static bool _isCircularStack(IBarCartesianPlotView plotView)
    {
      var axisMode = plotView._getDefinition()._plotConfigOption.axisMode;
      // Radial mode counts as circular unless axes are swapped or it is a single-dimension stack;
      // polygonal mode is circular only in that stacked case.
      if (axisMode == AxisMode.Radial)
      {
        if (plotView._isSwapedAxes())
          return false;
        else
          return !(plotView._isStack() && plotView._xAxisView()._getDimensions().Count == 1);
      }
      if (axisMode == AxisMode.Polygonal)
      {
        return (plotView._isStack() && plotView._xAxisView()._getDimensions().Count == 1);
      }
    
      return false;
    }
  }
}
