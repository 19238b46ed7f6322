// Copies kept out of the build, moved unchanged from xlsxAggregateEncodingDefinition.cs: the built copies stand in other files.
using System;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Interfaces for aggregate encodings backed by a legend. A field legend exposes its field
    /// legend encoding, and the bin and number variants narrow it to a bin or number data field
    /// definition. The token utilities test these legend types to choose how color, shape and size
    /// values are read.
    /// </summary>
    public interface IAggregateFieldEncodingLegendDefinition : IEncodingLegendDefinition
    {
        IAggregateFieldLegendEncodingDefinition _getAggregateFieldLegendEncodingDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAggregateBinFieldLegendEncodingDefinition : IAggregateFieldLegendEncodingDefinition
    {
        IGenericDataFieldDefinition<IBinDataField> _getBinFieldDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAggregateBinFieldEncodingLegendDefinition : IAggregateFieldEncodingLegendDefinition
    {
        IAggregateBinFieldLegendEncodingDefinition _getAggregateBinFieldLegendEncodingDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAggregateNumberFieldLegendEncodingDefinition : IAggregateFieldLegendEncodingDefinition
    {
        IGenericDataFieldDefinition<INumberDataField> _getNumberFieldDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAggregateNumberFieldEncodingLegendDefinition :IAggregateFieldEncodingLegendDefinition
    {
        IAggregateNumberFieldLegendEncodingDefinition _getAggregateNumberFieldLegendEncodingDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// A content encoding that can be named by an alias. Token lookup checks aliases before field
    /// names.
    /// </summary>
    public interface IAggregateContentEncodingDefinition : IAggregateFieldEncodingDefinition
    {
        /// <summary>
        /// Matched against token text with ordinal string equality.
        /// </summary>
        String _getAlias();
    }
}
