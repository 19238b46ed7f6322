// Copies kept out of the build, moved unchanged from DetailEncodingOption.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Options
{
    using System.Text.Json;
    using TypeScript.Core;
    using GrapeCity.DataVisualization.Chart;

    
    partial interface IDetailEncodingOption
    {
        ISortEncodingOption sort { get; set; }
        Group group { get; set; }
        bool excludeNulls { get; set; }
        bool onlySortBeforeGrouping { get; set; }
    }
}
