/*
 * Maps a data value to a color and exposes the palette item options that go with that mapping.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IValueColorProvider
    {
        IColor _colorWithValue(DataValueType value);

        List<IPaletteItemOption> _colorWithValueOptions { get; }
    }
}
