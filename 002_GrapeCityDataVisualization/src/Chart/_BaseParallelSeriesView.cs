/*
 * Shared base for parallel series views: it turns series data into point views, resolves the
 * series style and applies style options for drawing. Point views come from _appendPointViews
 * through the abstract _createPointView. With ShowNulls.Zeros, every category of the plot gets a
 * point, and a missing one is passed as null data. The matching series style is looked up lazily
 * and cached in __cachedSeriesStyle, and the same value feeds the style model, _getSeriesStyle and
 * _applyDataPointStyle. The identity is a hash built from the series position, detail key, value
 * identifier and aggregate.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart {
    public abstract class _BaseParallelSeriesView<TOwnerView, TPointView, TSeriesDataModel> : _BaseSeriesView<TOwnerView, TPointView, TSeriesDataModel>, IParallelSeriesView where TOwnerView : IParallelPlotView where TPointView : IParallelPointView where TSeriesDataModel : IParallelSeriesData {
        /// <summary>
        /// Set on the first call to _getSeriesStyleFromSeriesStyleOptions. A null result is not
        /// kept, so a series with no matching style searches the list again on every call.
        /// </summary>
        private ISeriesStyleOption __cachedSeriesStyle;

        /// <summary>
        /// Derived views build each point view; a null return leaves that point out.
        /// </summary>
        protected abstract TPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel);

        public _BaseParallelSeriesView(TOwnerView plotView, TSeriesDataModel data) : base(plotView, data) { }

        protected override string _createIdentityContent() {
            var owner = _owner;
            var d = _dataModel;
            var detailValue = d._getDetailValue();
            // The position of this series among the owner's parallel series views starts the name,
            // so two series that share detail and value field still get different identities. For
            // example, position 2 with value identifier sales, no detail and no aggregate hashes
            // the name "2sales".
            object index = ArrayExtension.indexOf(owner._getParallelSeriesViews(), (IParallelSeriesView)this);
            string name = TypeScript.Extensions.toString(index);

            if (detailValue != null) {
                name = (DataValueType)name + detailValue._key();
            }

            var valueDefinition = d._getValueDefinition();
            name += valueDefinition._getIdentifier();

            if (valueDefinition is IAggregateValueEncodingDefinition) {
                var aggregate = ((IAggregateValueEncodingDefinition)valueDefinition)._aggregate;

                if (aggregate.HasValue) {
                    name += _EnumUtility._toStringFromAggregate(aggregate.Value);
                }
            }

            // Keeps a null name from reaching the hash.
            if (name == null) {
                name = "";
            }

            return _Utility._hashCode(name);
        }

        protected override _DataPointStyleOptionModel _createStyleModel() {
            return new _DataPointStyleOptionModel(_getSeriesStyleFromSeriesStyleOptions());
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
            _updateRectangle(rectangle.clone());

            _layoutPointViews(render, context);
        }

        /// <summary>
        /// Lays out point views in their list order, after the series rectangle has been updated.
        /// </summary>
        protected void _layoutPointViews(IRender render, IRenderContext context) {
            foreach (var e in _getPointViews()) {
                e._layout(render, context);
            }
        }

        /// <summary>
        /// The null and NaN handling comes from the plot config and is virtual, so a derived view
        /// can override it per series.
        /// </summary>
        protected virtual ShowNulls _getShowNulls() {
            var sons = _owner._getDefinition()._plotConfigOption.showNulls;
            return sons;
        }

        protected virtual ShowNulls _getShowNaNs() {
            var sons = _owner._getDefinition()._plotConfigOption.showNaNs;
            return sons;
        }

        protected override void _appendPointViews(List<TPointView> pointViews, TSeriesDataModel dataModel) {
            var points = dataModel._getParallelPoints();

            // Unless nulls are shown as zeros, only the points the series actually has get views,
            // and they keep the data order.
            if (_getShowNulls() != ShowNulls.Zeros) {
                foreach (var point in points) {
                    var pointView = _createPointView(point._getCategoryValue(), point);

                    if (pointView != null) {
                        ArrayExtension.push(pointViews, pointView);
                    }
                }

                return;
            }

            var owner = _owner;
            // For Zeros, the plot-wide category list drives the loop, so each series gets one slot
            // per category in the same order.
            var categoryValues = owner._getParallelPlotDataModel()._getCategoryValues();

            for (var i = 0; i < categoryValues.Length; i++) {
                var categoryValue = categoryValues[i];
                IParallelPointData pointData = null;

                foreach (var point in points) {
                    // Categories are compared with == and the first match wins. A category with no
                    // point leaves pointData null, and _createPointView receives null.
                    if (point._getCategoryValue() == categoryValue) {
                        pointData = point;
                        break;
                    }
                }

                var pointView = _createPointView(categoryValue, pointData);

                if (pointView != null) {
                    ArrayExtension.push(pointViews, pointView);
                }
            }
        }

        public override ISeriesStyleOption _getSeriesStyleOption() {
            return _getSeriesStyleFromSeriesStyleOptions();
        }

        public ISeriesStyleOption _getSeriesStyleFromSeriesStyleOptions() {
            if (__cachedSeriesStyle == null) {
                __cachedSeriesStyle = _findSeriesStyle(_getPlotView()._getDefinition()._plotConfigOption.seriesStyles);
            }

            return __cachedSeriesStyle;
        }

        /// <summary>
        /// Finds the first non-null option whose valueField equals the series' value identifier and
        /// whose key matches the detail key. A series without a detail value never matches, and a
        /// null list gives null.
        /// </summary>
        protected ISeriesStyleOption _findSeriesStyle(List<ISeriesStyleOption> seriesStyleOptions) {
            if (seriesStyleOptions == null) {
                return null;
            }

            foreach (var e in seriesStyleOptions) {
                if (e != null) {
                    if (_dataModel._getDetailValue() != null) {
                        if (_dataModel._getValueDefinition()._getIdentifier() == e.valueField) {
                            if (_OptionUtility._isDataEqualsConfigData(_dataModel._getDetailValue()._key(), e.key)) {
                                // Returns the result of _cloneOf for the matching option instead
                                // of the option itself.
                                return _SeriesStyleOptionCloneMarker._seriesStyleOptionCloneMarker._cloneOf(e);
                            }
                        }
                    }
                }
            }

            return null;
        }

        protected virtual void _applyDefaultStyle(IStyle style) {
        }

        protected virtual void _applyColor(IStyle style) {
        }

        /// <summary>
        /// Applies options in a fixed order: the dv-wide style, then the plot style, the matching
        /// series style and finally the internal style. Reordering the calls changes which source
        /// is applied last.
        /// </summary>
        protected void _applyDataPointStyle(IStyle style) {
            _OptionUtility._applyStyleOption(style, _getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointStyleOption(style, _getSeriesStyleFromSeriesStyleOptions());
            _OptionUtility._applyDataPointStyleOption(style, _internalStyle());
        }

        protected void _applyDataPointStyleContext(IStyle style, IRenderContext context) {
            // Selection styles apply only when something in the plot area is selected. A selected
            // series gets the dv, then plot, then any API-set selected style; every other series
            // gets the unselected styles.
            if (context.hasSelectionInPlotArea) {
                if (_isSelected()) {
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getDefinition()._plotConfigOption.selectedStyle);

                    if (context.apiSelectedStyle != null) {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else {
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getDefinition()._plotConfigOption.unselectedStyle);
                }
            }

            // The hover style is applied last, whether or not the series is selected.
            if (_isHover()) {
                _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        public override ISeriesStyleOption _getSeriesStyle() {
            return _getSeriesStyleFromSeriesStyleOptions();
        }

        public override IDetailValue _getDetailValue() {
            var d = _dataModel;
            return d._getDetailValue();
        }

        public IParallelSeriesData _getParallelSeriesDataModel() {
            return _dataModel;
        }

        public override IPlotView _getPlotView() {
            return _owner;
        }

        public IParallelPlotView _getParallelPlotView() {
            return _owner;
        }

        public IParallelPointView[] _getParallelPointViews() {
            // Returns the point views as an array of the IParallelPointView interface type.
            return ArrayExtension.toArray(ArrayExtension.asArray<IParallelPointView>(_getPointViews()));
        }

        /// <summary>
        /// True as soon as one point view is selected; a series with no point views gives false.
        /// </summary>
        public bool _hasSelectedPointView() {
            foreach (var e in _getPointViews()) {
                if (e._isSelected()) {
                    return true;
                }
            }

            return false;
        }

        public DataValueType detail {
            get {
                // The series' detail key, or null when the series has no detail value.
                var detail = _dataModel._getDetailValue();

                if (detail != null) {
                    return detail._key();
                }

                return null;
            }
        }

        /// <summary>
        /// Answers seriesView with this view; any other name goes to the base lookup.
        /// </summary>
        public override IQueryInterface queryInterface(string name) {
            if (name == "seriesView") {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
