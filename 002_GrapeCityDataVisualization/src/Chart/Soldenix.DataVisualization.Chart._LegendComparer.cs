/*
 * Orders legend data models for sorting by the legend type of their definition: BackToFront ranks
 * first, then LeftToRight, RightToLeft and TopToBottom, while any other type, or any model that is
 * not an ISingleLegendDataModel, compares equal.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
  public class _LegendComparer {
    public int compare(ILegendDataModel a, ILegendDataModel b) {
      if (!(a is ISingleLegendDataModel)) return 0;
      if (!(b is ISingleLegendDataModel)) return 0;

      var singleA = a as ISingleLegendDataModel;
      var singleB = b as ISingleLegendDataModel;
      LegendType legendTypeA = singleA._getDefinition()._legendType, legendTypeB = singleB._getDefinition()._legendType;

      // Each block ranks its type ahead of every type tested after it; for example, LeftToRight
      // against TopToBottom passes the first block and returns -1 in the second.
      if (legendTypeA == LegendType.BackToFront && legendTypeB == LegendType.BackToFront) return 0;
      if (legendTypeA == LegendType.BackToFront) return -1;
      if (legendTypeB == LegendType.BackToFront) return 1;

      if (legendTypeA == LegendType.LeftToRight && legendTypeB == LegendType.LeftToRight) return 0;
      if (legendTypeA == LegendType.LeftToRight) return -1;
      if (legendTypeB == LegendType.LeftToRight) return 1;

      if (legendTypeA == LegendType.RightToLeft && legendTypeB == LegendType.RightToLeft) return 0;
      if (legendTypeA == LegendType.RightToLeft) return -1;
      if (legendTypeB == LegendType.RightToLeft) return 1;

      if (legendTypeA == LegendType.TopToBottom && legendTypeB == LegendType.TopToBottom) return 0;
      if (legendTypeA == LegendType.TopToBottom) return -1;
      if (legendTypeB == LegendType.TopToBottom) return 1;

      // Only reached when neither type is one of the four listed above.
      return 0;
    }
  }
}
