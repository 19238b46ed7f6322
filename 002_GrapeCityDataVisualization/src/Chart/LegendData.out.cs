// Copies kept out of the build, moved unchanged from LegendData.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.TreeMap;
using GrapeCity.DataVisualization.Chart.Sankey;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Graph;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Provides the default way a legend collects its data points, and a legend model that combines
    /// several legends into one. _DefaultLegendDataPointsPolicy acts as both builder and policy
    /// through one shared instance. It accepts single and merged legends and gathers the points of
    /// the plot views each legend relates to. _CombinedLegendDataModel forwards initialization,
    /// refresh and plot lookup to its child legends. It merges their labels, kinds and items, and
    /// takes its adopter, option and definition from the first child.
    /// </summary>
    public class _DefaultLegendDataPointsPolicy : ILegendDataPointsPolicy, ILegendDataPointsPolicyBuilder
    {
        public static readonly _DefaultLegendDataPointsPolicy _legendDataPointsPolicy = new _DefaultLegendDataPointsPolicy();
        public ILegendDataPointsPolicy _buildDataPointsPolicy(ILegendDataModel legendDataModel)
        {
            if (legendDataModel is ISingleLegendDataModel ||
                legendDataModel is IMergedLegendDataModel)
                return this;
            return null;
        }

        /// <summary>
        /// Points are appended plot by plot and then ordered by data index, so points from
        /// different plots interleave by index. A legend with no related plots gives an empty list.
        /// </summary>
        public List<IPointView> _getPointViews(IPlotAreaView plotArea, ILegendDataModel legendDataModel)
        {
            List<IPointView> pointViews = new List<IPointView>();

            foreach (var plotView in legendDataModel._findRelatedPlotViews(plotArea))
            {
                foreach(var point in plotView._getPointViews())
                {
                    pointViews.push(point);
                }
            }

            pointViews.sort((a, b) => a._getDataIndex() - b._getDataIndex());

            return pointViews;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "legendDataPointsPolicy" || name == "legendDataPointsPolicyBuilder")
            {
                return this;
            }

            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _CombinedLegendDataModel : ICombinedLegendDataModel
    {
        public List<ILegendDataModel> _legends { get; private set; }
        public List<string> _labels { get; private set; }
        public List<ILegendItemDataModel> __items { get; private set; }

        /// <summary>
        /// The kinds of all child legends, ORed together bit by bit; kinds 1 and 4 give 5.
        /// </summary>
        int k = 0;

        public _CombinedLegendDataModel(List<ILegendDataModel> legends)
        {
            _legends = legends;
            __items = new List<ILegendItemDataModel>();

            // Labels are concatenated in legend order, starting from an empty list.
            _labels = legends.reduce((a, b) => a.concat(b._labels), new List<string>().asArray());

            k = 0;

            foreach (var i in legends)
            {
                _applyKind(i._kind());
            }
        }

        public ILegendAdopter _getLegendAdopter()
        {
            if (_legends.Count <= 0)
                return null;
            return _legends[0]._getLegendAdopter();
        }

        public LegendVisualType _visualType()
        {
            return _getDefinition()._getVisualType();
        }

        public void _applyKind(int kind)
        {
            k |= kind;
        }

        public int _kind()
        {
            return k;
        }

        public bool _getAvailable() 
        {
            return true;
        }

        public ILegendOption _getOption()
        {
            if (_legends.Count <= 0)
                return null;

            return _legends[0]._getDefinition()._getLegendOption();
        }

        /// <summary>
        /// Unlike _getLegendAdopter and _getOption, this reads the first legend without a count
        /// check, so it needs at least one legend; _visualType depends on it too.
        /// </summary>
        public ILegendDefinition _getDefinition()
        {
            return _legends[0]._getDefinition();
        }

        public List<ILegendItemDataModel> _items()
        {
            return __items;
        }

        /// <summary>
        /// Collects the plot definitions of single and merged child legends, then keeps the plot
        /// area's views whose definition is among them; other legend kinds add no definitions.
        /// </summary>
        public List<IPlotView> _findRelatedPlotViews(IPlotAreaView plotAreaView)
        {
            var use_plot_definitions = new List<IPlotDefinition>();

            foreach (var i in _legends)
            {
                if (i is ISingleLegendDataModel)
                {
                    use_plot_definitions.push(((ISingleLegendDataModel)i)._getDefinition()._getPlotDefinition());
                }
                else if (i is IMergedLegendDataModel)
                {
                    use_plot_definitions.push(((IMergedLegendDataModel)i)._definitions.map(a => a._getPlotDefinition()).toArray());
                }
            }

            return plotAreaView._getPlotViews().filter(a => use_plot_definitions.indexOf(a._getDefinition()) >= 0);
        }

        public void _refresh(IPlotAreaView plotAreaView)
        {
            foreach (var i in _legends)
            {
                i._refresh(plotAreaView);
            }
        }

        /// <summary>
        /// Children are initialized before their items are read. The items of itemized children are
        /// appended to the existing list, not put in its place.
        /// </summary>
        public void _init(IPlotAreaView plotAreaView) 
        {

            foreach (var i in _legends)
            {
                i._init(plotAreaView);
            }

            var me = this;

            foreach (var i in _legends)
            {
                if (i is IItemizedLegendDataModel)
                {
                    IItemizedLegendDataModel j = i as IItemizedLegendDataModel;

                    me._items().push(j._items().toArray());
                }
            }
        }

        /// <summary>
        /// Answers only to the itemized legend name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "itemizedLegend")
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }
}
