// Copies kept out of the build, moved unchanged from BuildInBehaviorsRefactoring.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Supplies two conditional-formatting rules, a value that pairs a source with a target, and a
    /// width validator. Both rules override _findActionTarget from _ConditionalFormattingRule: they
    /// pass their constructor arguments unchanged to the base and return the rule's current view,
    /// or null, depending on the action's targetElement. The pair value prints as its source, then
    /// a string from dt.j, then its target, and picks one format for both ends. The validator turns
    /// null into null, NaN into 1, and any other number into its absolute value.
    /// </summary>
    public class _SankeyFlowConditionalFormattingRule : _ConditionalFormattingRule<ISankeyFlowView>
    {
        public _SankeyFlowConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
            : base(option, pluginOptions, pluginCollection)
        {
        }
        /// <summary>
        /// Returns _current() when targetElement is null or equals either of the two names produced
        /// by dt.j; any other name yields null, so the action is not applied to a flow view.
        /// </summary>
        protected override ISankeyFlowView _findActionTarget(IRuleActionOption option)
        {
            if (option.targetElement == null || option.targetElement == dt.j("1445", 58311))
            {
                return this._current();
            }

            // This second accepted name leads to the same result as the first branch. Both names
            // resolve to the same current flow view.
            if (option.targetElement == dt.j("1446", 62854))
            {
                return this._current();
            }

            return null;
        }

    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeConditionalFormattingRule : _ConditionalFormattingRule<ISankeyNodeView>
    {
        public _SankeyNodeConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
            : base(option, pluginOptions, pluginCollection)
        {
        }
        /// <summary>
        /// Accepts only a null targetElement or the single name from dt.j; every other value
        /// returns null.
        /// </summary>
        protected override ISankeyNodeView _findActionTarget(IRuleActionOption option)
        {
            if (option.targetElement == null || option.targetElement == dt.j("739", 59976))
            {
                return this._current();
            }

            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Source and target are readonly and are set only by the constructor, so an instance never
    /// changes after it is built.
    /// </summary>
    public class _SourceTargetValueInfo : _ValueInfo, ISourceTargetValue
    {
        private readonly DataValueType _source;

        private readonly DataValueType _target;

        private readonly IStringFormatting _stringFormatting;

        /// <summary>
        /// Builds a fresh instance with the same source and target but null formatting, so calling
        /// _toString on the copy always takes the plain toString branch.
        /// </summary>
        public ISourceTargetValue value
        {
            get
            {
                return new _SourceTargetValueInfo(this._source, this._target, null);
            }
        }

        public DataValueType source
        {
            get
            {
                return this._source;
            }
        }

        public DataValueType target
        {
            get
            {
                return this._target;
            }
        }

        public _SourceTargetValueInfo(DataValueType source, DataValueType target, IStringFormatting stringFormatting)
        {
            this._source = source;
            this._target = target;
            this._stringFormatting = stringFormatting;
        }

        /// <summary>
        /// When formatting is present and format is null, the default format depends only on the
        /// source's type. A numeric source picks the number default and a date source picks the
        /// date default; otherwise format stays null. The target is then formatted with that same
        /// format even if its type differs.
        /// </summary>
        public override String _toString(String format = null, String type = null)
        {
            if (this._stringFormatting != null)
            {
                if (format == null)
                {
                    if (NumberType._isNumber(this._source)==true)
                    {
                        format = this._stringFormatting.defaultFormat(DataType.number, true);
                    }
                    else if (DateType._isDate(this._source) == true)
                    {
                        format = this._stringFormatting.defaultFormat(DataType.date,true);
                    }
                }

                // Concatenates the formatted source, a dt.j string and the formatted target, in
                // that order.
                return String.Concat(this._stringFormatting.format(format, this._source, type), dt.j("513", 59403), this._stringFormatting.format(format, this._target, type));
            }

            // Without formatting, each end uses its own toString, and a null end becomes an empty
            // string. If both ends are null, only the dt.j string is returned.
            return String.Concat(this._source != (DataValueType)null ? this._source.toString() : "", dt.j("514", 59403), this._target != (DataValueType)null ? this._target.toString() : "");
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeWidthValidator : _BaseValidator<double?>
    {
        public _SankeyNodeWidthValidator(bool strictMode)
            : base(strictMode)
        {
        }
        /// <summary>
        /// A null value stays null. A NaN value is reported through _processError with _isNotNumber
        /// and falls back to 1. Any other value comes back as its absolute value, so -12.5 becomes
        /// 12.5 and 0 stays 0.
        /// </summary>
        public override double? validate(double? value, String propName, Object instance)
        {
            if (value != null)
            {
                if (Functions.isNaN(value) == false)
                {
                    double width = (double)value.Value;

                    if (width < 0)
                    {
                        width = GrapeCity.DataVisualization.TypeScript.Math.abs(width);
                    }
                    return width;
                }

                this._processError(value, propName, instance, ErrorCode._isNotNumber, value);

                return 1;
            }
            return null;
        }
    }
}
