// Copies kept out of the build, moved unchanged from _TextCategoriesPlotListView.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    using System;

    using GrapeCity.DataVisualization.TypeScript;
    using M = GrapeCity.DataVisualization.TypeScript.Math;
    using GrapeCity.DataVisualization.Chart.Styles;
    using GrapeCity.DataVisualization.Chart.CSharp;
    using GrapeCity.DataVisualization.Chart.Options;
    using GrapeCity.DataVisualization.Chart.Components;

    public interface ITextCategoriesPlotListView : IPlotListView
    {
    }
}
