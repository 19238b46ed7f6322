/*
 * Exposes the series as a view model to outside consumers: selected and hover, the parent plot,
 * the style models, point lists, data items, shapes and color. The style properties create their
 * models lazily on first read, and those models then feed the internal style accessors. Point
 * lists are filtered copies of the point views, built on each read. The series color is either set
 * explicitly or derived from the points' legend colors and then cached in the same field.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _BaseSeriesView<TDefinition,TOwnerView,TData,TPointView>
    {
        /// <summary>
        /// Reads true only when every point view is selected; writing applies the value to all
        /// points.
        /// </summary>
        public bool selected { get { return _isSelected(); } set { _updateSelected(value); } }
        public bool hover { get { return _isHover(); } set { _updateHover(value); } }

        public IViewModel parent => _getPlotView();
        
        /// <summary>
        /// The first read creates the model. Edits made through it later count as the internal
        /// series style once it reports a change.
        /// </summary>
        public IDataPointStyleOption style
        {
            get
            {
                if (_dataPointStyleOptionModel == null)
                {
                    _dataPointStyleOptionModel = _createStyleModel();
                }

                return _dataPointStyleOptionModel;
            }
        }

        public ISelectionStyleOption selectedStyle
        {
            get
            {
                if (_selectedStyleModel == null)
                {
                    _selectedStyleModel = _createSelectedStyleModel();
                }

                return _selectedStyleModel;
            }
        }

        public ISelectionStyleOption unselectedStyle
        {
            get
            {
                if (_unselectedStyleModel == null)
                {
                    _unselectedStyleModel = _createUnselectedStyleModel();
                }

                return _unselectedStyleModel;
            }
        }

        /// <summary>
        /// Point views that are not IPointModel are mapped to null and then filtered out, so the
        /// list can be shorter than the point views.
        /// </summary>
        public List<IPointModel> points => ArrayExtension.map(_getPointViews(), pointView => !(pointView is IPointModel) ? null : pointView as IPointModel).filter(pointModel => pointModel != null);

        /// <summary>
        /// Drops invisible points as well as those that are not IPointModel.
        /// </summary>
        public List<IPointModel> visiblePoints => ArrayExtension.map(_getPointViews(), pointView => { var visible=pointView._isVisible(); return !visible || !(pointView is IPointModel) ? null : pointView as IPointModel; }).filter(pointModel => pointModel != null);

        public List<object> items => this._data._dataSlices._getItems();

        public IColor color
        {
            get
            {
                return _getSeriesColor();
            }
            set
            {
                _setSeriesColor(value);
            }
        }

        /// <summary>
        /// Example: non-empty points with legend colors red, red and blue. Red is cached at the
        /// first point and matches the second. Blue differs at the third, so the cache is cleared
        /// and null is returned. When no point is non-empty the result is also null. Once a single
        /// shared color is cached, later calls return it without scanning again.
        /// </summary>
        public IColor _getSeriesColor()
        {
            if(_explicitlySetSeriesColor==null)
            {
                var pointViews = _getPointViews();


                foreach (var pointView in pointViews)
                {
                    if (!pointView._isEmptyModel())
                    {
                        if (_explicitlySetSeriesColor != null && !_explicitlySetSeriesColor.equalsWith(pointView._getLegendColor()))
                        {
                            _explicitlySetSeriesColor = null;
                            break;
                        }
                        else
                        {
                            _explicitlySetSeriesColor = pointView._getLegendColor();
                        }
                    }
                }
            }

            return _explicitlySetSeriesColor;
        }

        /// <summary>
        /// A null value clears the explicit color, so the next read derives it from the points
        /// again.
        /// </summary>
        public void _setSeriesColor(IColor value)
        {
            _explicitlySetSeriesColor = value;
        }

        public List<IShape> shapes => _shapes();

        /// <summary>
        /// Four interface names resolve to this object; every other name is left to the base view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case ConstStrings.IViewModel:
                case ConstStrings.ISeriesConfig:
                case ConstStrings.ISeriesModel:
                case ConstStrings.IShapeModel:
                    return this;
            }
            return base.queryInterface(name);
        }
    }
}
