/*
 * Holds the shared state of a coordinate system definition: its type name, optional horizontal and
 * vertical alignment, and its own lists of plot and axis definitions. The plugin collection is
 * taken from the owning plot list layout definition when the object is built. Data schema lookup,
 * the config option and the plot area option are not stored here; each call is passed on to that
 * owner, so every coordinate system under one layout sees the same answers.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 坐标系的定义类
    /// </summary>
    public abstract class _BaseCoordinateSystemDefinition : ICoordinateSystemDefinition, IWithDvConfigOption, IWithPlotAreaOption
    {
        public _BaseCoordinateSystemDefinition(
            IPlotListLayoutDefinition owner,
            string type,
            HAlign? hAlign,
            VAlign? vAlign,
            ICoordinateSystemViewBuilder coordinateSystemViewBuilder
        )
        {
            _ownerDefinition = owner;
            _type = type;
            _hAlign = hAlign;
            _vAlign = vAlign;
            // Both lists start empty and are filled later through their getters; the list objects
            // themselves stay the same.
            _plotDefinitions = new List<IPlotDefinition>();
            _axisDefinitions = new List<IAxisDefinition>();
            // The owner is read here, so a null owner throws during construction instead of at the
            // first forwarded call.
            _pluginCollection = owner._pluginCollection;
            _viewBuilder = coordinateSystemViewBuilder;
        }


        protected readonly IPlotListLayoutDefinition _ownerDefinition;

        public string _type { get; private set; }
        public HAlign? _hAlign { get; private set; }
        public VAlign? _vAlign { get; private set; }
        public PluginCollection _pluginCollection { get; private set; }
        public List<IPlotDefinition> _plotDefinitions { get; private set; }

        /// <summary>
        /// With no setter, this list reference is fixed once the constructor runs; only its
        /// contents can change.
        /// </summary>
        public List<IAxisDefinition> _axisDefinitions { get; }

        public ICoordinateSystemViewBuilder _viewBuilder { get; private set; }

        public string _getType()
        {
            return _type;
        }

        public IDataSchema _findDataSchema(string name)
        {
            return _ownerDefinition._findDataSchema(name);
        }

        public IConfigOption _getDvConfigOption()
        {
            return _ownerDefinition._getDvConfigOption();
        }

        public IPlotAreaOption _getPlotAreaOption()
        {
            return _ownerDefinition._getPlotAreaOption();
        }
    }
}
