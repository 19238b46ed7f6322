/*
 * Declares a data field that splits a minimum-to-maximum span into a list of steps.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IBinDataField : IDataField
    {
        List<double> _toSteps(double minimum, double maximum);
    }
}
