/*
 * Base series data model over data slices; its filtered flag starts false and triggers nothing.
 */
namespace GrapeCity.DataVisualization.Chart {
	public abstract class _SeriesDataModel:_DataModel,ISeriesData {
		bool _isFiltered;public bool _filtered {
			get {
				return _isFiltered;
			}
			set {
				_isFiltered=value;
			}
		}

		public _SeriesDataModel(IDataSlices dataSlices):base(dataSlices) {
			_filtered=false;
		}
	}
}
