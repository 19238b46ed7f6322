/*
 * Date data field that exposes its own date string parser.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDateDataField : IDataField, IEquatable<IDataField>
    {
        IDateStringParser _dateParser();
    }
}
