using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAggregateFieldEncodingDefinition : IEncodingDefinition
    {
        IDataFieldDefinition _getFieldDefinition();
        Options.Aggregate _aggregate{ get; }
    }

    public interface IAggregateFieldEncodingLegendDefinition : IEncodingLegendDefinition
    {
        IAggregateFieldLegendEncodingDefinition _getAggregateFieldLegendEncodingDefinition();
    }

    public interface IAggregateBinFieldLegendEncodingDefinition : IAggregateFieldLegendEncodingDefinition
    {
        IGenericDataFieldDefinition<IBinDataField> _getBinFieldDefinition();
    }

    public interface IAggregateBinFieldEncodingLegendDefinition : IAggregateFieldEncodingLegendDefinition
    {
        IAggregateBinFieldLegendEncodingDefinition _getAggregateBinFieldLegendEncodingDefinition();
    }

    public interface IAggregateNumberFieldLegendEncodingDefinition : IAggregateFieldLegendEncodingDefinition
    {
        IGenericDataFieldDefinition<INumberDataField> _getNumberFieldDefinition();
    }

    public interface IAggregateNumberFieldEncodingLegendDefinition :IAggregateFieldEncodingLegendDefinition
    {
        IAggregateNumberFieldLegendEncodingDefinition _getAggregateNumberFieldLegendEncodingDefinition();
    }

    public interface IAggregateContentEncodingDefinition : IAggregateFieldEncodingDefinition
    {
        String _getAlias();
    }
}
