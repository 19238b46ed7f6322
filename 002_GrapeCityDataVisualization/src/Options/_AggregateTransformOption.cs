/*
 * Describes an aggregate transform: a list of aggregation options, the fields to group by and a
 * concat option, read from JSON through JsonOption.to when an element is given. The transform kind
 * is fixed by the type override, so it comes from the class and not from the data. Setters compare
 * by reference, so assigning a different list with equal contents still replaces the stored one.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _AggregateTransformOption : _TransformOption, IAggregateTransformOption
    {
        private List<IAggregateOption> _aggregate;
        private List<string> _groupby;
        private IConcatOption _concat;

        /// <summary>
        /// Read-only and constant, with no JSON converter, because the kind is set by the class and
        /// cannot be changed by input.
        /// </summary>
        public override TransformType type
        {
            get { return TransformType.Aggregate; }
        }

        /// <summary>
        /// "_AggregateOption" names the option class that each element is built as; it is the kind
        /// of short class name that _ModuleIdentifier.Default prefixes into a full type name.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_AggregateOption")]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_AggregateOption")]
        public List<IAggregateOption> aggregate
        {
            get { return _aggregate; }
            set
            {
                if (_aggregate != value)
                    _aggregate = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true, true)]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true)]
        public List<string> groupby
        {
            get { return _groupby; }
            set
            {
                if (_groupby != value)
                    _groupby = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConcatOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConcatOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayConcatOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_ConcatOption")]
        public IConcatOption concat
        {
            get { return _concat; }
            set
            {
                if (_concat != value)
                    _concat = value;
            }
        }

        public _AggregateTransformOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _aggregate = null;
            _groupby = null;
            _concat = null;
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
