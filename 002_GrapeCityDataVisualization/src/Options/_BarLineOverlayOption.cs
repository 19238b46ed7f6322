/*
 * Describes a line plotted over a bar chart, adding a style to the common overlay option; its type
 * is fixed to "barline" by the constructor.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;

    // Plot line chart over bar chart.
    public class _BarLineOverlayOption : _OverlayOption, IBarLineOverlayOption
    {
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get { return __type; }
            // The setter discards its input, so neither JSON nor callers can change type away from
            // "barline".
            set {}
        }

        private IStyleOption m;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get { return m; }
            set
            {
                if (m != value)
                {
                    m = value;
                }
            }
        }

        public _BarLineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __type = "barline";
            // Style starts null and stays so unless the supplied JSON contains a style object.
            m = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
