/*
 * Converts view models to specific model interfaces and finds the nearest model of a given kind up
 * the parent chain. Each _to method asks queryInterface for the interface name and, only if the
 * answer is non-null, casts the model itself. Because of the cast, the result is still null when
 * the model answers the query but does not itself implement the interface. Each _find method tests
 * the given model and otherwise recurses through parent until it finds a match or reaches a null
 * parent.
 */
namespace GrapeCity.DataVisualization.Chart {
	public class _ViewModelUtility {
		public static IDvModel _toDvModel(IQueryInterface model) {
			// The model must be non-null here, because calling queryInterface on null throws; the
			// _find methods check for null before calling these.
			if(model.queryInterface("IDvModel") == null) {
				return null;
			}
			return model as IDvModel;
		}
		public static IPlotAreaModel _toPlotAreaModel(IQueryInterface model) {
			if(model.queryInterface("IPlotAreaModel") == null) {
				return null;
			}
			return model as IPlotAreaModel;
		}
	   
		public static ILegendModel _toLegendModel(IQueryInterface model) {
			if(model.queryInterface("ILegendModel") == null) {
				return null;
			}
			return model as ILegendModel;
		}
		public static ILegendItemModel _toLegendItemModel(IQueryInterface model) {
			if(model.queryInterface("ILegendItemModel") == null) {
				return null;
			}
			return model as ILegendItemModel;
		}
		public static ILegendItemLabelModel _toLegendItemLabelModel(IQueryInterface model) {
			if(model.queryInterface("ILegendItemLabelModel") == null) {
				return null;
			}
			return model as ILegendItemLabelModel;
		}
		public static ILegendItemSymbolModel _toLegendItemSymbolModel(IQueryInterface model) {
			if(model.queryInterface("ILegendItemSymbolModel") == null) {
				return null;
			}
			return model as ILegendItemSymbolModel;
		}
	   

	   


		public static IPlotsPaneModel _toPlotsPaneModel(IQueryInterface model) {
			if(model.queryInterface("IPlotsPaneModel") == null) {
				return null;
			}
			return model as IPlotsPaneModel;
		}
		public static IPlotModel _toPlotModel(IQueryInterface model) {
			if(model.queryInterface("IPlotModel") == null) {
				return null;
			}
			return model as IPlotModel;
		}
		public static ISeriesModel _toSeriesModel(IQueryInterface model) {
			if(model.queryInterface("ISeriesModel") == null) {
				return null;
			}
			return model as ISeriesModel;
		}
		public static IPointModel _toPointModel(IQueryInterface model) {
			if(model.queryInterface("IPointModel") == null) {
				return null;
			}
			return model as IPointModel;
		}

		/// <summary>
		/// The model itself is tested before any ancestor, so a model that is itself an IDvModel is
		/// returned unchanged.
		/// </summary>
		public static IDvModel _findDvModel(IViewModel model) {
			if(model == null) {
				return null;
			}
			IDvModel dvModel = _toDvModel(model);
			if(dvModel != null) {
				return dvModel;
			}
			// Moves up one level; a null parent ends the search with null, and the recursion depth
			// equals the distance to the match or to the root.
			return _findDvModel(model.parent);
		}


		public static IPlotAreaModel _findPlotAreaModel(IViewModel model) {
			if(model == null) {
				return null;
			}
			IPlotAreaModel plotAreaModel = _toPlotAreaModel(model);
			if(plotAreaModel != null) {
				return plotAreaModel;
			}
			// Same upward walk as _findDvModel, matching IPlotAreaModel.
			return _findPlotAreaModel(model.parent);
		}


		public static ILegendItemModel _findLegendItemModel(IViewModel model) {
			if(model == null) {
				return null;
			}
			ILegendItemModel legendItemModel = _toLegendItemModel(model);
			if(legendItemModel != null) {
				return legendItemModel;
			}
			// Same upward walk, matching ILegendItemModel.
			return _findLegendItemModel(model.parent);
		}


		public static IPlotsPaneModel _findPlotsPaneModel(IViewModel model) {
			if(model == null) {
				return null;
			}
			IPlotsPaneModel plotsPaneModel = _toPlotsPaneModel(model);
			if(plotsPaneModel != null) {
				return plotsPaneModel;
			}
			// Same upward walk, matching IPlotsPaneModel.
			return _findPlotsPaneModel(model.parent);
		}
	}
}
