/*
 * Definition of one plot. It gathers the plot's config option, value color provider, data schema,
 * hover policy, encodings, overlays, data labels, symbol providers, axis options and coordinate
 * system definition, and it reports type, name and data model strings. It also acts as a factory:
 * _createData turns a data source into IPlotData, and _createView then builds the plot view from
 * an owner list layout view and that plot data. Unlike its other members,
 * coordinateSystemDefinition can be set as well as read.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDefinition : IDefinition, IWithPluginObjectBuilder, IWithDvConfigOption,
        IWithPlotAreaOption, IWithTooltipDefinition, IWithLegendOptionPicker, IWithPaletteColorProvider
    {
        IPlotConfigOption _plotConfigOption { get; }
        IValueColorProvider _valueColorProvider { get; }
        IDataSchema _dataSchema { get; }
        IHoverBehaviorPolicy _hoverBehaviorPolicy { get; }
        ILayoutDefinition _getLayoutDefinition();
        string _getDataModelType();
        string _getType();
        string _getName();
        string _getCoordinateSystemType();
        IEncodingsDefinition _getEncodingsDefinition();
        List<IOverlayDefinition> _overlayDefinitions();
        List<IDataLabelDefinition> _dataLabelDefinitions();
        List<ISymbolDefinitionProvider> _getSymbolDefinitionProviderList();
        /// <summary>
        /// Visits each legend definition by calling the supplied callback.
        /// </summary>
        void _traverseLegendDefinition(ITraverseDefinitionCallBack<ILegendDefinition> callback);
        

        /// <summary>
        /// The IPlotData returned here is the type that _createView takes as its plotData argument,
        /// so data is created before the view.
        /// </summary>
        IPlotData _createData(IDataSource dataSource);
        IPlotView _createView(IPlotListLayoutView ownerView, IPlotData plotData);

        IPlotOption _plotOption { get; }
        ICoordinateSystemDefinition coordinateSystemDefinition { get; set; }
        List<IAxisOption> _axisOptions { get; }
        ILayoutListDefinition _pointLayoutListDefinition { get; }
        ILegendSymbolViewBuilder _legendSymbolViewBuilder { get; }
        ILegendAdopter _legendAdopter { get; }

        IColorIterator _getColorIterator();


    }
}
