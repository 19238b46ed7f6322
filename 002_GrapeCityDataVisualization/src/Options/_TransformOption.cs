/*
 * Abstract base for data transform options: each subclass reports its TransformType through the
 * abstract type property, and all of them share a names list. The constructor passes null to the
 * base, clears names and then applies any given JSON through JsonOption.to.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>        
    /// 数据转换标识类 
    /// </summary>
    public abstract class _TransformOption : _Option, ITransformOption
    {
        /// <inheritdoc cref="ITransformOption.type"/>
        public abstract TransformType type { get; }

        /// <summary>
        /// Protected so that subclasses, which may override the virtual names property, can reach
        /// the stored list directly.
        /// </summary>
        protected List<string>? ___names;

        /// <inheritdoc cref="ITransformOption.names"/>
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true, true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter))]
        [Validator(typeof(_StringArrayValidator), true, true)]
        public virtual List<string>? names
        {
            get
            {
                return ___names;
            }
            set
            {
                // The input is replaced by the validator's result before the reference comparison,
                // so the list that gets stored is the one the validator returned.
                value = new _StringArrayValidator(validateValue, false, true).validate(value, propertyName: nameof(names), propertyProvider: this);
                if (___names != value)
                {
                    ___names = value;
                }
            }
        }
        public _TransformOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            ___names = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
