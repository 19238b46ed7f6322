/*
 * Defines the shared base for one series in a parallel plot. It builds one point view per category
 * value or per data point, depending on the show-nulls setting, and lays them out inside the
 * series rectangle. It also computes a hashed identity from the series' position among its owner's
 * series, its detail key and the value encodings. It finds and caches the series style whose value
 * field and key match this series. Styles are layered in a fixed order: configuration style, plot
 * style, matched series style and internal style first, then selection and hover styles during
 * rendering.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseParallelSeriesView<TDefinition, TOwnerView, TData, TPointView> : _BaseSeriesView<TDefinition, TOwnerView, TData, TPointView>, IParallelSeriesView, ISeriesView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IViewWithHasSelection, IWithShowSymbol, IWithSwapAxes, IParallelSeriesModel, ISeriesModel where TDefinition : class, IParallelPlotDefinition where TOwnerView : class, IParallelPlotView, IWithDefinition<TDefinition> where TData : class, IParallelSeriesData where TPointView : class, IParallelPointView
    {
        /// <summary>
        /// Lazily filled by _getSeriesStyleOption; when no series style matches it stays null, so
        /// the lookup runs again on every call.
        /// </summary>
        private GrapeCity.DataVisualization.Options.ISeriesStyleOption __seriesStyleOption;

        /// <summary>
        /// The point data may be null when nulls are shown and the series has no point for that
        /// category value; a null return means no view is added for that entry.
        /// </summary>
        protected abstract TPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel);

        public _BaseParallelSeriesView(TOwnerView ownerView, TData data) :
            base(ownerView, data)
        {
        }

        /// <summary>
        /// The swap-axes setting comes from the owning plot view, so every series of one plot
        /// reports the same value.
        /// </summary>
        public bool _getSwapAxes()
        {
            return this._owner._getSwapAxes();
        }

        protected override string _createIdentityContent()
        {
            // The identity starts with this series' index among the owner's parallel series views,
            // turned into a string.
            var identity = ArrayExtension.indexOf(this._owner._getParallelSeriesViews(), this).toString();
            var detailValue = this._data._getDetailValue();
            if (!ReferenceEquals(detailValue, null))
            {
                // When the series has a detail value, its key is appended after the index.
                identity = (DataValueType)identity + detailValue._key();
            }
            // Each value encoding adds its identifier, and aggregate encodings with an aggregate
            // also add its name. Two series with the same index and detail key therefore still
            // differ when their encodings or aggregates differ.
            foreach (var value in this._owner._getParallelPlotDefinition()._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions)
            {
                identity += value._getIdentifier();
                if (value is IAggregateValueEncodingDefinition)
                {
                    var aggregate = ((IAggregateValueEncodingDefinition)value)._aggregate;
                    if (aggregate != null)
                    {
                        identity += _EnumUtility._toStringFromAggregate(aggregate.Value);
                    }
                }
            }
            // This guards against a null string before hashing, so the hash always receives a
            // string.
            identity = (identity != null) ? identity : "";
            return _Utility._hashCode(identity);
        }

        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            return (new _DataPointStyleOptionModel(this._getSeriesStyleOption()));
        }

        public override GrapeCity.DataVisualization.Options.ISeriesStyleOption _getSeriesStyleOption()
        {
            if (ReferenceEquals(this.__seriesStyleOption, null))
            {
                // The lookup reads the seriesStyles list from the plot configuration option.
                this.__seriesStyleOption = (this._findSeriesStyle(this._getPlotView()._getPlotDefinition()._plotConfigOption.seriesStyles));
            }
            return this.__seriesStyleOption;
        }

        public override IDetailValue _getDetailValue()
        {
            return this._data._getDetailValue();
        }


        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The series keeps a copy of the given rectangle rather than the caller's instance.
            this._updateRectangle(rectangle.clone());
            // The rectangle is updated before the point views are laid out.
            this._layoutPointViews(render, context);
        }


        protected void _layoutPointViews(IRender render, IRenderContext context)
        {
            foreach (var pointView in this._getPointViews())
            {
                pointView._layout(render, context);
            }
        }



        public IParallelSeriesData _getParallelSeriesDataModel()
        {
            return (IParallelSeriesData)this._data;
        }

        public override IPlotView _getPlotView()
        {
            return (IPlotView)this._owner;
        }


        public IParallelPlotView _getParallelPlotView()
        {
            return (IParallelPlotView)this._owner;
        }

        public IReadOnlyList<IParallelPointView> _getParallelPointViews()
        {
            return this._getPointViews().asArray<IParallelPointView>();
        }


        /// <summary>
        /// Subclasses may override this; by default the value is read from the plot configuration
        /// option.
        /// </summary>
        protected virtual GrapeCity.DataVisualization.Options.ShowNulls _getShowNulls()
        {
            return this._owner._getPlotDefinition()._plotConfigOption.showNulls;
        }

        protected virtual GrapeCity.DataVisualization.Options.ShowNulls _getShowNaNs()
        {
            return this._owner._getPlotDefinition()._plotConfigOption.showNaNs;
        }

        protected override void _appendPointViews(System.Collections.Generic.List<TPointView> pointViews, TData dataModel)
        {
            var parallelPoints = dataModel._getParallelPoints();
            // With nulls shown, one view is attempted per category value of the plot data model,
            // in category order, so a series with missing points still gets an entry for every
            // category.
            if (_getShowNulls() == ShowNulls.show)
            {
                foreach (var cv in this._owner._getParallelPlotDataModel()._getCategoryValues())
                {
                    IParallelPointData pointData = null;

                    // The search uses reference comparison of category values, and the first
                    // matching point wins. For example, with categories A, B, C and points only
                    // for A and C, B is passed with null point data. The cost grows with the
                    // number of categories times the number of points.
                    foreach (var pd in parallelPoints)
                    {
                        if (pd._getCategoryValue() != cv) continue;
                        pointData = pd;
                        break;
                    }

                    var pointView = this._createPointView(cv, pointData);
                    if (!ReferenceEquals(pointView, null))
                    {
                        pointViews.push(pointView);
                    }
                }
            }
            else
            {
                // Otherwise one view is attempted per existing point, in the series' own point
                // order.
                foreach (var pd in parallelPoints)
                {
                    var pointView = this._createPointView(pd._getCategoryValue(), pd);
                    if (!ReferenceEquals(pointView, null))
                    {
                        pointViews.push(pointView);
                    }
                }
            }
        }

        protected GrapeCity.DataVisualization.Options.ISeriesStyleOption _findSeriesStyle(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.ISeriesStyleOption> seriesStyleOptions)
        {
            // The result is null when there is no style list, no value encoding or no detail
            // value, because a match needs a field id and a key.
            if (ReferenceEquals(seriesStyleOptions, null))
            {
                return null;
            }

            var parallelEncodingsDefinition = this._owner._getParallelPlotDefinition()._getGenericEncodingsDefinition();

            var valueEncodingDefinitions = parallelEncodingsDefinition._parallelValueEncodingDefinitions;
            if (valueEncodingDefinitions.Count == 0)
            {
                return null;
            }

            var detailValue = this._data._getDetailValue();
            if (ReferenceEquals(detailValue, null))
            {
                return null;
            }

            string fieldId = "";
            // When the first encoding is not a parallel value encoding and there is no category
            // encoding, the field id joins the identifiers of all aggregate encodings. For
            // example, ids "a" and "b" give "ab". In every other case the first encoding's
            // identifier is used alone.
            if (!(valueEncodingDefinitions[0] is IParallelValueEncodingDefinition) && parallelEncodingsDefinition._getCategoryEncodingDefinition() == null)
            {
                fieldId = valueEncodingDefinitions.filter(a => a is IAggregateValueEncodingDefinition).map(a => a._getIdentifier()).join("");
            }
            else
            {
                fieldId = valueEncodingDefinitions[0]._getIdentifier();
            }

            // Null entries are skipped. The first option whose valueField equals the field id and
            // whose key matches the detail key is returned through _cloneOf, so any later matching
            // entries are ignored.
            foreach (GrapeCity.DataVisualization.Options.ISeriesStyleOption o in seriesStyleOptions)
            {
                if (!ReferenceEquals(o, null))
                {
                    if (fieldId == o.valueField)
                    {
                        if (_OptionUtility._isDataEqualsConfigData(detailValue._key(), o.key))
                        {
                            return _SeriesStyleOptionCloneMarker._seriesStyleOptionCloneMarker._cloneOf(o);
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// These are empty hooks for subclasses to fill.
        /// </summary>
        protected virtual void _applyDefaultStyle(IStyle style)
        {
        }

        protected virtual void _applyColor(IStyle style)
        {
        }

        protected void _applyDataPointStyle(IStyle style)
        {
            // Options are applied from the widest scope to the narrowest: the configuration style,
            // the plot style, the matched series style, and then the internal series style.
            _OptionUtility._applyStyleOption(style, this._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointStyleOption(style, this._getSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, this._getInternalSeriesStyleOption());
        }


        protected void _applyDataPointStyleContext(IStyle style, IRenderContext context)
        {
            // Selected or unselected styles apply only while something in the plot area is
            // selected. Without a selection, neither kind is applied.
            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelected())
                {
                    // For a selected series, the plot style is applied first, then the
                    // configuration style, then the API-supplied selected style if the context has
                    // one.
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._getDvConfigOption().selectedStyle);
                    if (!ReferenceEquals(context.apiSelectedStyle, null))
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    // For an unselected series the order is reversed: the configuration style
                    // comes first, then the plot style.
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._plotConfigOption.unselectedStyle);
                }
            }

            // The hover style is applied after any selection styling, whether or not a selection
            // exists.
            if (this._isHover())
            {
                _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// This returns true as soon as one point view is selected; it returns false when no point
        /// is selected or there are no point views.
        /// </summary>
        public bool _hasSelection()
        {
            foreach (var pointView in this._getPointViews())
            {
                if (pointView._isSelected())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This is the detail value's key, or null when the series has no detail value.
        /// </summary>
        public DataValueType detail
        {
            get
            {
                var detailValue = this._data._getDetailValue();
                if (!ReferenceEquals(detailValue, null))
                {
                    return detailValue._key();
                }
                else
                {
                    return null;
                }
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // A request for the parallel coordinates model returns this view itself, and other
            // names go to the base class.
            if (name == QueryInterfaceNames._ParallelCoordinatesModel)
            {
                return this;
            }
            else
            {
                return base.queryInterface(name);
            }
        }

        public bool _getShowSymbol()
        {
            // A missing symbols option counts as false.
            return _Utility._toNonNullBoolean(this._owner._getPlotDefinition()._plotConfigOption.symbols, false);
        }
    }
}
