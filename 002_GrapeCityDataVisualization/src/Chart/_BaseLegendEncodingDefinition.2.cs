/*
 * Abstract base for legend encodings holding a label, a sort definition and a format string, all
 * fixed by the constructor. Subclasses may pass an empty label, a null sort or a null format.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLegendEncodingDefinition : ILegendEncodingDefinition
    {
        public _BaseLegendEncodingDefinition(string label, ISortDefinition sortDefinition, string format)
        {
            _label = label;
            _format = format;
            _sortDefinition = sortDefinition;
        }

        public string _label { get; private set; }
        public string _format { get; private set; }
        public ISortDefinition _sortDefinition { get; private set; }
    }
}
