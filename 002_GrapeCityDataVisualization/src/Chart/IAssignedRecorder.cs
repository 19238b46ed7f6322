/*
 * Declares a recorder that reads and writes values addressed by a path of string segments.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAssignedRecorder
    {
        _PropertyValueResult get(List<string> path);

        void set(List<string> path, object value);
    }
}
