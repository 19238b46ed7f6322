/*
 * Builds an IDataOption by creating a _DataOption, setting its name, values and dateFormats from
 * the arguments, and returning it. A null dateFormats argument is passed through as given.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DataUtility
    {
        public static GrapeCity.DataVisualization.Options.IDataOption _buildData(string name, List<object> values, List<string>? dateFormats)
        {
            GrapeCity.DataVisualization.Options.IDataOption args2 = new GrapeCity.DataVisualization.Options._DataOption();
            args2.name = name;
            args2.values = values;
            args2.dateFormats = dateFormats;
            return args2;
        }
    }
}
