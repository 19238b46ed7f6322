// Copies kept out of the build, moved unchanged from _CartesianOverlayDataSlicer.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using static GrapeCity.DataVisualization.TypeScript.Helper;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Splits a cartesian group's point views into the slices overlays read values from.
    /// </summary>
    public class _CartesianOverlayDataSlicer
    {
        public List<_CartesianOverlayDataSlice> _slice(ICartesianGroupView groupView, DetailLevel detailLevel, bool multiValues)
        {
            List<_CartesianOverlayDataSlice> slices = new List<_CartesianOverlayDataSlice>();
            // Slices are keyed from the group's y value definition.
            IValueEncodingDefinition valueDefinition = groupView._getCartesianGroupDataModel()._yValueDefinition();
            // At series detail, each series adds its own slices built from its filtered point
            // views. For example, two series with a single-value definition give two slices.
            if (detailLevel == DetailLevel.Series)
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>(new ITraverseCallbackWithContext<ICartesianSeriesView, ITraverseContext>((seriesView, context) =>
                {
                    ArrayExtension.push(slices, ArrayExtension.toArray(this._sliceValues(seriesView._filterPointViews(), seriesView, valueDefinition, multiValues)));
                }), null);
                return slices;
            }
            // At any other detail level, the point views of all series are joined into one list
            // and sliced once with no series view.
            List<ICartesianPointView> allPointViews = new List<ICartesianPointView>();
            groupView._traverseCartesianSeriesView<ITraverseContext>(new ITraverseCallbackWithContext<ICartesianSeriesView, ITraverseContext>((seriesView, context) =>
            {
                ArrayExtension.push(allPointViews, ArrayExtension.toArray(seriesView._filterPointViews()));
            }), null);
            ArrayExtension.push(slices, ArrayExtension.toArray(this._sliceValues(allPointViews, null, valueDefinition, multiValues)));
            return slices;
        }

        /// <summary>
        /// Virtual, so a subclass may change how one list of point views is split.
        /// </summary>
        protected virtual List<_CartesianOverlayDataSlice> _sliceValues(List<ICartesianPointView> pointViews, ICartesianSeriesView seriesView, IValueEncodingDefinition valueDefinition, bool multiValues)
        {
            List<_CartesianOverlayDataSlice> list = new List<_CartesianOverlayDataSlice>();
            if (multiValues)
            {
                // With multiValues and a range definition, two slices over the same point views
                // are made. They use fixed identifiers and differ in their first flag.
                if (valueDefinition is IRangeValueEncodingDefinition)
                {
                    list.push(new _CartesianOverlayDataSlice(pointViews, "131075", seriesView, true, true));
                    list.push(new _CartesianOverlayDataSlice(pointViews, "65539", seriesView, false, true));
                    return list;
                }
            }
            // Otherwise a single slice is keyed by the definition's own identifier.
            list.push(new _CartesianOverlayDataSlice(pointViews, valueDefinition._getIdentifier(), seriesView, false, false));
            return list;
        }
    }
}
