/*
 * Builds the list of data slices that a cartesian overlay measures. At group detail level each
 * series gets its own slices. At any other level the filtered points of all series are merged into
 * one list with no series attached. Each point list is then split by value kind.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianOverlayDataSlicer
    {
        /// <summary>
        /// Example: for two series, a range value definition and multiValues set, group level
        /// yields four slices (lower and upper per series) and any other level yields two.
        /// </summary>
        public List<_CartesianOverlayDataSlice> _slice(ICartesianGroupView groupView, DetailLevel detailLevel, bool multiValues)
        {
            var result = new List<_CartesianOverlayDataSlice>();

            var valueDefinition = groupView._getCartesianGroupDataModel()._yValueDefinition();

            if (detailLevel == DetailLevel.Group)
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, context) =>
                {
                    result.push(this._sliceValues(seriesView._filterPointViews(), seriesView, valueDefinition, multiValues).toArray());
                }, null);
            }
            else
            {
                var pointViews = new List<ICartesianPointView>();
                groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, context) =>
                {
                    pointViews.push(seriesView._filterPointViews().toArray());
                }, null);
                result.push(this._sliceValues(pointViews, null, valueDefinition, multiValues).toArray());
            }
            return result;
        }

        /// <summary>
        /// The two range slices carry an empty field name, since `isRange` and `isLower` select the
        /// bound. Any other value definition gets a single slice named by its identifier.
        /// </summary>
        protected virtual List<_CartesianOverlayDataSlice> _sliceValues(List<ICartesianPointView> pointViews, ICartesianSeriesView seriesView, IValueEncodingDefinition valueDefinition, bool multiValues)
        {
            var result = new List<_CartesianOverlayDataSlice>();

            if (multiValues && valueDefinition is IRangeValueEncodingDefinition)
            {
                result.push(new _CartesianOverlayDataSlice(pointViews, "", seriesView, true, true));
                result.push(new _CartesianOverlayDataSlice(pointViews, "", seriesView, false, true));
            }
            else
            {
                result.push(new _CartesianOverlayDataSlice(pointViews, valueDefinition._getIdentifier(), seriesView, false, false));
            }
            return result;
        }

        public _CartesianOverlayDataSlicer()
        {

        }
    }
}
