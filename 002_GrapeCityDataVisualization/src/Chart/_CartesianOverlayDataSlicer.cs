using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using static GrapeCity.DataVisualization.TypeScript.Helper;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianOverlayDataSlice
    {
        public bool isLower
        {
            get
            {
                return this._isLower;
            }

            set
            {
                this._isLower = value;
            }
        }

        public bool isRange
        {
            get
            {
                return this._isRange;
            }

            set
            {
                this._isRange = value;
            }
        }

        public _CartesianOverlayDataSlice(List<ICartesianPointView> pointViews, string valueField, ICartesianSeriesView seriesView = null, bool isLower = false, bool isRange = false)
        {
            this.pointViews = pointViews;
            this.valueField = valueField;
            this.seriesView = seriesView;
            this.isLower = isLower;
            this.isRange = isRange;
        }

        public List<ICartesianPointView> _pointViews()
        {
            return this.pointViews;
        }

        public DataValueType _detailKey()
        {
            return _CartesianOverlayDataSlice._getDetailKey(this._seriesView());
        }

        public ICartesianSeriesView _seriesView()
        {
            return this.seriesView;
        }

        public string _valueField()
        {
            return this.valueField;
        }

        public static DataValueType _getDetailKey(ICartesianSeriesView seriesView)
        {
            if (seriesView != null)
            {
                return seriesView._getCartesianSeriesDataModel()._detail();
            }
            return null;
        }

        private readonly List<ICartesianPointView> pointViews;

        private readonly string valueField;

        private readonly ICartesianSeriesView seriesView;

        private bool _isLower;

        private bool _isRange;
    }

    public class _CartesianOverlayDataSlicer
    {
        public List<_CartesianOverlayDataSlice> _slice(ICartesianGroupView groupView, DetailLevel detailLevel, bool multiValues)
        {
            List<_CartesianOverlayDataSlice> slices = new List<_CartesianOverlayDataSlice>();
            IValueEncodingDefinition valueDefinition = groupView._getCartesianGroupDataModel()._yValueDefinition();
            if (detailLevel == DetailLevel.Series)
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>(new ITraverseCallbackWithContext<ICartesianSeriesView, ITraverseContext>((seriesView, context) =>
                {
                    ArrayExtension.push(slices, ArrayExtension.toArray(this._sliceValues(seriesView._filterPointViews(), seriesView, valueDefinition, multiValues)));
                }), null);
                return slices;
            }
            List<ICartesianPointView> allPointViews = new List<ICartesianPointView>();
            groupView._traverseCartesianSeriesView<ITraverseContext>(new ITraverseCallbackWithContext<ICartesianSeriesView, ITraverseContext>((seriesView, context) =>
            {
                ArrayExtension.push(allPointViews, ArrayExtension.toArray(seriesView._filterPointViews()));
            }), null);
            ArrayExtension.push(slices, ArrayExtension.toArray(this._sliceValues(allPointViews, null, valueDefinition, multiValues)));
            return slices;
        }

        protected virtual List<_CartesianOverlayDataSlice> _sliceValues(List<ICartesianPointView> pointViews, ICartesianSeriesView seriesView, IValueEncodingDefinition valueDefinition, bool multiValues)
        {
            List<_CartesianOverlayDataSlice> list = new List<_CartesianOverlayDataSlice>();
            if (multiValues)
            {
                if (valueDefinition is IRangeValueEncodingDefinition)
                {
                    list.push(new _CartesianOverlayDataSlice(pointViews, "131075", seriesView, true, true));
                    list.push(new _CartesianOverlayDataSlice(pointViews, "65539", seriesView, false, true));
                    return list;
                }
            }
            list.push(new _CartesianOverlayDataSlice(pointViews, valueDefinition._getIdentifier(), seriesView, false, false));
            return list;
        }
    }
}
