/*
 * Base for the view of one category value on an axis. It keeps the category value, the owning axis
 * view, the point views in that category, the region the category occupies and a scale value, and
 * answers hit tests and tracker and interface queries from them. Tracker creation is a template:
 * _tracker walks the tracker options from the owner's plot definition and keeps what the
 * overridable _getTrackerWithOption returns. Subclasses therefore decide which tracker types they
 * support and how the region and scale value shape them. _layout can replace the region later, and
 * hit tests and subclass trackers read the current region.
 */
using v3000.DataTypeStructure;
using v3000.collections;
using GrapeCity.DataVisualization.MechSerializer;
using GrapeCity.DataVisualization.JSEngine;
using GrapeCity.Framework.Common;
using GrapeCity.DataVisualization.MechSerializer.serializeSources;
using GrapeCity.DataVisualization.Basic;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Web;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Cartesian.DataModel;
using GrapeCity.DataVisualization.Chart.Cartesian.Models;
using GrapeCity.DataVisualization.Chart.Styles.Painters;
using GrapeCity.DataVisualization.Chart.Cartesian.Views;
using GrapeCity.DataVisualization.Chart.Web.Plugins;
using GrapeCity.DataVisualization.Chart.Plot;
using GrapeCity.DataVisualization.Chart.lib;
using GrapeCity.DataVisualization.TypeScript.lib;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart.Cartesian.Models.image;
using GrapeCity.DataVisualization.Infrastructure.collections;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CategoryValueView : ICategoryValueView
    {
        readonly IAxisView _owner;
        /// <summary>
        /// Stays 0 until _setTick is called; nothing here derives it from the region or the scale
        /// value.
        /// </summary>
        double _tick = 0;

        public ElementType type { get; private set; } = ElementType.sector;
        protected _BaseShape _region;
        public List<IPointView> _pointViews { get; private set; }
        protected readonly double _scaleValue;
        public DataValueType value { get; private set; }

        public _CategoryValueView(DataValueType categoryValue, IAxisView axisView, List<IPointView> pointViews, _BaseShape region, double scaleValue)
        {
            this._pointViews = pointViews;
            this._region = region;
            this._scaleValue = scaleValue;
            this._owner = axisView;
            this.value = categoryValue;
        }

        public bool contains(IPoint point)
        {
            return _ShapeUtil._shapeContainsPoint(this._region, point);
        }

        public void _layout(_BaseShape region)
        {
            this._region = region;
        }

        public IViewModel parent
        {
            get { return this._owner; }
        }

        public double _getTick()
        {
            return this._tick;
        }

        public void _setTick(double value)
        {
            this._tick = value;
        }

        protected List<ITrackerOption> _trackersOption()
        {
            // Falls back to a new empty list when there is no owner or the owner's option has no
            // trackers, so _tracker can always iterate.
            return this._owner != null ? (this._owner._getDefinition()._option.trackers ?? (new List<ITrackerOption>())) : (new List<ITrackerOption>());
        }

        protected IPlotConfigTooltipOption _tooltipOption()
        {
            return this._owner != null ? this._owner._getDefinition()._option.tooltip : null;
        }

        public virtual Orientation _orientation { get { return Orientation.horizontal; } }

        public ITooltipContent _tooltipContent()
        {
            // Always null here, and the method is not virtual, so subclasses cannot supply tooltip
            // content through it.
            return null;
        }

        /// @ignore
        public List<ITracker> _tracker()
        {
            var ret = new List<ITracker>();
            foreach (var option in this._trackersOption())
            {
                // Options whose type the subclass does not handle come back null and are skipped;
                // the kept trackers follow the option order.
                var tracker = this._getTrackerWithOption(option);
                if (tracker != null)
                {
                    ret.push(tracker);
                }
            }
            return ret;
        }

        protected virtual ITracker _getTrackerWithOption(ITrackerOption option)
        {
            // The base supports no tracker type; without an override every option is skipped and
            // _tracker returns an empty list.
            return null;
        }

        public List<IPointModel> points
        {
            get
            {
                // Keeps only the point views that also implement IPointModel; the others are
                // mapped to null and then filtered out.
                return (this._pointViews
                    .map(a => a is IPointModel ? (IPointModel)a : null)
                    .filter(a => a != null))!;
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            // All three names resolve to this same object; any other name gives null.
            if (name == "valueModel" || name == "valueView" || name == "categoryValueModel")
            {
                return this;
            }

            return null;
        }
    }
}
