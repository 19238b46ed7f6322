// Example: draws a chart option JSON file to SVG through FlexDV and the SVG stand-in render engine.
// Usage: Example OPTION.json WIDTH HEIGHT OUT.svg [X Y]
using System;
using System.IO;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using SvgRendering;

internal static class Program
{
    /// <summary>
    /// Returns 2 when fewer than four arguments are given, otherwise 0.
    /// </summary>
    private static int Main(string[] args)
    {
        if (args.Length < 4)
        {
            Console.Error.WriteLine("usage: Example OPTION.json WIDTH HEIGHT OUT.svg [X Y]");
            return 2;
        }
        // Declared with using var, so the JsonDocument stays alive until Main ends; the option
        // keeps its RootElement, which is only usable while the document is undisposed.
        using var json = JsonDocument.Parse(File.ReadAllText(args[0]));
        var option = new _DvOption(json.RootElement, null);
        var engine = new SvgRenderEngine();
        var size = new _Size(double.Parse(args[1]), double.Parse(args[2]));
        using var chart = new FlexDV(option, size, engine);
        // Paint draws into the engine, and the engine's ToString text is what gets written as the
        // SVG file.
        chart.Paint();
        File.WriteAllText(args[3], engine.ToString());
        Console.WriteLine("wrote " + args[3]);

        var model = chart.Model;
        // Model or its plotAreas may be null, so the legend count is printed only when both exist.
        if (model != null && model.plotAreas != null)
        {
            foreach (var area in model.plotAreas)
            {
                Console.WriteLine("plot area: " + (area.legends == null ? 0 : area.legends.Count) + " legend(s)");
            }
        }
        // The hit test runs only when X and Y are both given. A point model's item is printed as
        // JSON, and any other model just by its type.
        if (args.Length >= 6)
        {
            var hit = chart.HitTest(new _Point(double.Parse(args[4]), double.Parse(args[5])));
            Console.WriteLine(hit == null || hit.model == null
                ? "hit test: nothing at " + args[4] + "," + args[5]
                : "hit test: " + hit.model.type + (hit.model is IPointModel point && point.item != null ? " " + JsonSerializer.Serialize(point.item) : ""));
        }
        return 0;
    }
}
