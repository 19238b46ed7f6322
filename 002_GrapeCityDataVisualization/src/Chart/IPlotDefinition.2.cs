/*
 * Definition of one plot. It names its type, data model type and coordinate system type, and holds
 * its options, schema, color provider and hover policy. It lists its overlay, data label and
 * symbol provider definitions, and creates the plot's data and view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDefinition : IDefinition, IWithDvConfigOption, IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider
    {
        IPlotConfigOption _plotConfigOption { get; }
        ILayoutDefinition _getLayoutDefinition();
        string _getDataModelType();
        string _getType();
        string _getCoordinateSystemType();

        IValueColorProvider _valueColorProvider { get; }
        IDataSchema _dataSchema { get; }
        IHoverBehaviorPolicy _hoverBehaviorPolicy { get; }
        IEncodingsDefinition _getEncodingsDefinition();
        List<IOverlayDefinition> _overlayDefinitions();
        List<IDataLabelDefinition> _dataLabelDefinitions();
        List<ISymbolDefinitionProvider> _getSymbolDefinitionProviderList();
        /// <summary>
        /// Legend definitions are visited through a callback instead of being returned as a list.
        /// </summary>
        void _traverseLegendDefinition(ITraverseDefinitionCallBack<ILegendDefinition> callback);
        IPlotData _createData(IDataSource dataSource);
        /// <summary>
        /// _createView takes the IPlotData that _createData returns from a data source, so the data
        /// object links the two factory calls.
        /// </summary>
        IPlotView _createView(IPlotListLayoutView ownerView, IPlotData plotData);

        IPlotOption _plotOption { get; }
        /// <summary>
        /// coordinateSystemDefinition is the only property here with a setter, so the coordinate
        /// system can be assigned after the definition is built.
        /// </summary>
        ICoordinateSystemDefinition coordinateSystemDefinition { get; set; }
        List<IAxisOption> _axisOptions { get; }
        ILayoutListDefinition _pointLayoutListDefinition { get; }

        ILegendSymbolViewBuilder _legendSymbolViewBuilder { get; }
        ILegendAdopter _legendAdopter { get; }
        IColorIterator _getColorIterator();
    }
}
