/*
 * Defines a legend for an aggregated numeric field whose values map to lightness, and keeps its
 * arguments option for the data model it creates.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
public class _LightnessLegendDefinition : _AggregateNumberFieldEncodingLegendDefinition
{
private  ILightnessLegendArgumentsOption _argumentsOptionValue; 
public          _LightnessLegendDefinition(
     IPlotDefinition plotDefinition,
    LegendType legendType,
    IAggregateNumberFieldLegendEncodingDefinition encodingDefinition,
    ILightnessLegendArgumentsOption argumentsOption
) : base(plotDefinition,legendType, _LegendVisualType.Lightness, encodingDefinition)
{
_argumentsOption = argumentsOption;}

 public ILightnessLegendArgumentsOption _argumentsOption
{get
{return this._argumentsOptionValue;}

private set
{this._argumentsOptionValue = value;}

}public override ILegendDataModel _createDataModel()
        {
            // A new data model is built on each call, reading the arguments option that the
            // constructor stored.
            return new _LightnessLegendDataModel(this, this._argumentsOption);
        }

}}
