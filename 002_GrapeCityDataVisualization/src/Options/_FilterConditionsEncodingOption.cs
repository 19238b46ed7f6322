/*
 * Filter encoding option that groups other filter options in a conditions list, and since it is
 * itself a filter option, groups can nest inside groups. The list starts null and is stored by
 * reference as assigned; JSON, when supplied, is applied by JsonOption.to.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _FilterConditionsEncodingOption : _FilterEncodingOption, IFilterConditionsEncodingOption
    {
        private List<IFilterEncodingOption> _conditions = null;

        [_JsonDeserializerConverter(typeof(_JsonArrayFilterEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<IFilterEncodingOption> conditions
        {
            get
            {
                return this._conditions;
            }
            set
            {
                // Comparison is by reference; the caller's list is kept, not copied, so later
                // edits to it change the conditions seen here.
                if (this._conditions != value)
                {
                    this._conditions = value;
                }
            }
        }

        public _FilterConditionsEncodingOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            this._conditions = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
