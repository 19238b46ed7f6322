/*
 * Builds, lays out and styles the point views of one series in a parallel plot, drawing its
 * identity, series style, null handling and symbol setting from the owning plot view and its
 * definition. Point views come from the subclass factory `_createPointView`, either one per
 * category value of the whole plot or one per data point of this series. They are laid out after
 * the series rectangle is stored. Styling stacks configuration layers from broadest to most
 * specific, and selection and hover styles go on last. The matched series style is kept in a field
 * once it is found.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using Options;
    using TypeScript;
    using System.Collections.Generic;

    /// <summary>
    /// Serieses Package.
    /// </summary>
    public abstract class _BaseParallelSeriesView<TDefinition, TOwnerView, TData, TPointView> : 
        _BaseSeriesView<TDefinition, TOwnerView, TData, TPointView>, IParallelSeriesView, IWithShowSymbol
        where TDefinition : class, IParallelPlotDefinition
        where TOwnerView : class, IParallelPlotView, IWithDefinition<TDefinition>
        where TData : class, IParallelSeriesData
        where TPointView : class, IParallelPointView
    {        
        /// <summary>
        /// Holds the series style matched from the plot's seriesStyles; while no match exists it
        /// stays null, so each call to `_getSeriesStyleOption` searches again.
        /// </summary>
        private ISeriesStyleOption _seriesStyleOption;
        /// <summary>
        /// 创建PointView。
        /// </summary>
        protected abstract TPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel);
        /// <exclude />
        public _BaseParallelSeriesView(TOwnerView ownerView, TData data) :
            base(ownerView, data)
        {
        }
        /// <exclude />
        public bool _getSwapAxes()
        {
            return _owner._getSwapAxes();
        }
        /// <summary>
        /// 生成标识字符串。
        /// </summary>
        protected override string _createIdentityContent()
        {
            // The identity begins with this series' position among the owner's parallel series
            // views, so a series at index 2 starts with "2", and reordering series changes every
            // identity.
            string id = _owner._getParallelSeriesViews().indexOf(this).toString();

            var detailValue = _data._getDetailValue();
            // With no detail value, the id holds only the index and encoding parts.
            if (detailValue != null)
            {
                id += detailValue._key();
            }

            // Every value encoding adds its identifier, and aggregate encodings with an aggregate
            // set also add the aggregate's name, so the same series under a different aggregate
            // gets a different identity.
            foreach (var encoding in _owner._getParallelPlotDefinition()._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions)
            {
                id += encoding._getIdentifier();
                if (encoding is IAggregateValueEncodingDefinition valueEncoding)
                {
                    var valueAggregate = valueEncoding._aggregate;
                    if (valueAggregate != null)
                    {
                        id += _EnumUtility._toStringFromAggregate(valueAggregate.Value);
                    }
                }
            }

            // The id is never null here because it starts with the index text; the concatenated
            // string is hashed into the identity that is returned.
            return _Utility._hashCode(id ?? "");
        }
        /// <summary>
        /// 创建样式。
        /// </summary>
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            return new _DataPointStyleOptionModel(_getSeriesStyleOption());
        }
        /// <summary>
        /// 计算坐标。
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // A clone of the rectangle is stored before the point views are laid out.
            _updateRectangle(rectangle.clone());
            _layoutPointViews(render, context);
        }
        /// <summary>
        /// 计算坐标。
        /// </summary>
        protected void _layoutPointViews(IRender render, IRenderContext context)
        {
            foreach (var pointView in _getPointViews())
            {
                pointView._layout(render, context);
            }
        }
        /// <summary>
        /// 获取空值处理方式。
        /// </summary>
        protected virtual ShowNulls _getShowNulls()
        {
            return _owner._getPlotDefinition()._plotConfigOption.showNulls;
        }
        /// <summary>
        /// 获取数值处理方式。
        /// </summary>
        protected virtual ShowNulls _getShowNaNs()
        {
            return _owner._getPlotDefinition()._plotConfigOption.showNaNs;
        }
        /// <summary>
        /// 填充PointView集合。
        /// </summary>
        protected override void _appendPointViews(List<TPointView> pointViews, TData dataModel)
        {
            var pointDataModels = dataModel._getParallelPoints();

            // With ShowNulls.Zeros, a view is requested for every category value of the plot, so
            // categories this series has no point for still get a view with null point data.
            // Otherwise only the series' own points produce views.
            if (_getShowNulls() == ShowNulls.Zeros)
            {
                foreach (var categoryValueModel in _owner._getParallelPlotDataModel()._getCategoryValues())
                {
                    IParallelPointData pointDataModel = null;
                    foreach (var p in pointDataModels)
                    {
                        // Pairing is by reference, so a point matches only when it holds the very
                        // same category value instance as the plot data model. The first match
                        // wins. Each category scans every point.
                        if (ReferenceEquals(p._getCategoryValue(), categoryValueModel))
                        {
                            pointDataModel = p;
                            break;
                        }
                    }
                    var pointView = _createPointView(categoryValueModel, pointDataModel);
                    // The factory may return null to skip a category or point, and nulls are not
                    // added to the list.
                    if (pointView != null)
                    {
                        pointViews.push(pointView);
                    }
                }
            }
            else
            {
                foreach (var pointDataModel in pointDataModels)
                {
                    var pointView = _createPointView(pointDataModel._getCategoryValue(), pointDataModel);
                    if (pointView != null)
                    {
                        pointViews.push(pointView);
                    }
                }
            }
        }
        /// <summary>
        /// 根据子系列配置信息和搜索条件获取指定的子系列配置。
        /// </summary>
        protected ISeriesStyleOption _findSeriesStyle(List<ISeriesStyleOption> seriesStyleOptions)
        {
            if (seriesStyleOptions == null)
            {
                return null;
            }

            var encodingsDef = _owner._getParallelPlotDefinition()._getGenericEncodingsDefinition();

            var valueDefinitions = encodingsDef._parallelValueEncodingDefinitions;
            // With no value encodings there is no value field to match against, so no series style
            // applies.
            if(valueDefinitions.Length==0)
            {
                return null;
            }

            var detailValue = _data._getDetailValue();
            // A series without a detail value cannot match any style key.
            if (detailValue==null)
            {
                return null;
            }
            
            string valueFields;
            // If the first value encoding is a parallel value encoding, or a category encoding
            // exists, only the first encoding's identifier is compared. Otherwise the identifiers
            // of all aggregate encodings are joined into one string and compared as a whole.
            if (valueDefinitions[0] is IParallelValueEncodingDefinition ||
                encodingsDef._getCategoryEncodingDefinition() != null)
            {
                valueFields = valueDefinitions[0]._getIdentifier();

            }
            else
            {
                valueFields = valueDefinitions
                    .filter(a => a is IAggregateValueEncodingDefinition)
                    .map(a => a._getIdentifier())
                    .join();
            }
            foreach (var item in seriesStyleOptions)
            {
                if (item != null)
                {
                    // An option matches only when its valueField equals that string exactly and
                    // its key equals the detail key under `_isDataEqualsConfigData`. The first
                    // match in list order wins.
                    if (valueFields == item.valueField)
                    {
                        if (_OptionUtility._isDataEqualsConfigData(detailValue._key(), item.key))
                        {
                            // The matched item goes through `_cloneOf` rather than being returned
                            // directly.
                            return _SeriesStyleOptionCloneMarker._seriesStyleOptionCloneMarker._cloneOf(item);
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// 应用用户配置的默认样式。
        /// </summary>
        protected virtual void _applyDefaultStyle(IStyle style)
        {
        }
        /// <summary>
        /// 应用用户配置的主题色。
        /// </summary>
        protected virtual void _applyColor(IStyle style)
        {
        }
        /// <summary>
        /// 应用数据点样式。
        /// </summary>
        protected void _applyDataPointStyle(IStyle style)
        {
            // Options are applied from broadest to most specific, so each later call can override
            // earlier settings: the DV style, then the plot style, then the matched series style,
            // then the internal series style.
            _OptionUtility._applyStyleOption(style, _getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointStyleOption(style, _getSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, _getInternalSeriesStyleOption());
        }
        /// <summary>
        /// 应用数据点样式。
        /// </summary>
        protected void _applyDataPointStyleContext(IStyle style, IRenderContext context)
        {
            // Selected or unselected styles apply only when some point in the plot area is
            // selected; with no selection neither layer is used.
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    // For a selected point, the plot's selected style goes first, then the DV
                    // selected style, then any selected style passed through the render context,
                    // with the later ones winning.
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._getDvConfigOption().selectedStyle);
                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    // The unselected layers run in the other order: DV first, then plot, so here
                    // the plot setting wins.
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._plotConfigOption.unselectedStyle);
                }
            }
            // The hover style is applied last and regardless of selection, so it overrides both
            // selected and unselected styling.
            if (_isHover())
            {
                _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._plotConfigOption.hoverStyle);
            }
        }
        /// <summary>
        /// 获取目标对象在指定层中的数据点样式。
        /// </summary>
        public override ISeriesStyleOption _getSeriesStyleOption()
        {
            if (_seriesStyleOption == null)
            {
                // `_findSeriesStyle` returns null for a null seriesStyles list, and then the field
                // stays null.
                _seriesStyleOption = _findSeriesStyle(_getPlotView()._getPlotDefinition()._plotConfigOption.seriesStyles);
            }
            return _seriesStyleOption;
        }
        /// <summary>
        /// 获取细分数值。
        /// </summary>
        public override IDetailValue _getDetailValue()
        {
            return _data._getDetailValue();
        }
        /// <summary>
        /// Gets m series data views.
        /// </summary>
        public IParallelSeriesData _getParallelSeriesDataModel()
        {
            return _data as IParallelSeriesData;
        }

        /// <summary>
        /// 获取宿主绘图区视图。
        /// </summary>
        public override IPlotView _getPlotView()
        {
            return _owner as IPlotView;
        }
        /// <summary>
        /// 获取宿主绘图区视图。
        /// </summary>
        public IParallelPlotView _getParallelPlotView()
        {
            return _owner as IParallelPlotView;
        }
        /// <summary>
        /// 获取数据点视图集合。
        /// </summary>
        public IReadOnlyList<IParallelPointView> _getParallelPointViews()
        {
            return _getPointViews().asArray<IParallelPointView>();
        }
        IParallelPointView[] IParallelSeriesView._getParallelPointViews()
        {
            var pointViews = _getParallelPointViews();
            // The explicit interface member copies the read-only list into a new array of the same
            // length.
            var result = new IParallelPointView[pointViews.Count];
            for (int i = 0; i < pointViews.Count; i++)
            {
                result[i] = pointViews[i];
            }
            return result;
        }

        public bool _hasSelectedPointView()
        {
            return _hasSelection();
        }

        public ISeriesStyleOption _getSeriesStyleFromSeriesStyleOptions()
        {
            return _getSeriesStyleOption();
        }

        public IDataPointStyleOption _internalStyle()
        {
            return _getInternalSeriesStyleOption();
        }

        /// <summary>
        /// 获取是否有数据点被选中。
        /// </summary>
        public bool _hasSelection()
        {
            // Returns true at the first selected point view; a series with no point views returns
            // false.
            foreach (var pointView in _getPointViews())
            {
                if (pointView._isSelected())
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Gets detail.
        /// </summary>
        public DataValueType detail
        {
            get
            {
                // Gives the detail key, or null when the series has no detail value.
                var detailValue = _data._getDetailValue();
                if (detailValue != null)
                {
                    return detailValue._key();
                }
                return null;
            }
        }
        public override IQueryInterface queryInterface(string name)
        {
            // The name "_getParallelSeriesDataModel" resolves to this series itself; every other
            // name goes to the base lookup.
            if (name == "_getParallelSeriesDataModel")
            {
                return this;
            }
            return base.queryInterface(name);
        }
        /// <exclude />
        public bool _getShowSymbol()
        {
            // An unset symbols option counts as false.
            return _Utility._toNonNullBoolean(_owner._getPlotDefinition()._plotConfigOption.symbols, false);
        }
    }
}
