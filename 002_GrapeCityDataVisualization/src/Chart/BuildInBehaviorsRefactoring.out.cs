// Copies kept out of the build, moved unchanged from BuildInBehaviorsRefactoring.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialNodeTooltipTextProxy : _SankeyNodeTooltipTextProxy<ISankeyRadialNodeView>
    {
        public _SankeyRadialNodeTooltipTextProxy(ISankeyRadialNodeView nodeView, IStringFormatting stringFormatting)
            : base(nodeView, stringFormatting)
        {
        }
        public override IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            if (token == dt.j("501", 60806))
            {
                return new _DataValueInfo(this._nodeView._value, this._stringFormatting);
            }
            if (token == dt.j("502", 58746))
            {
                return new _DataValueInfo((DataValueType)this._nodeView._weight(), this._stringFormatting);
            }
            if (token == dt.j("503", 63693))
            {
                if (index != null)
                {
                    int i = (int)(double)index.Value;
                    return this._generateBahavior(this._nodeView._incomes.get(i), path, true, this._stringFormatting);
                }
            }
            if (token == dt.j("504", 58246))
            {
                if (index != null)
                {
                    int i = (int)(double)index.Value;
                    return this._generateBahavior(this._nodeView._outcomes.get(i), path, false, this._stringFormatting);
                }
            }
            return null;
        }
        private IValue _generateBahavior(ISankeyRadialFlowView flow, string path, bool useSource, IStringFormatting stringFormatting)
        {
            if (flow != null)
            {
                if (path == dt.j("505", 61486))
                {
                    return new _DataValueInfo((useSource ? flow._source : flow._target)._value, stringFormatting);
                }
                if (path == dt.j("506", 61165))
                {
                    return new _DataValueInfo((DataValueType)flow._weight, stringFormatting);
                }
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyNodeTooltipTextProxy : _SankeyNodeTooltipTextProxy<ISankeyXyNodeView>
    {
        public _SankeyXyNodeTooltipTextProxy(ISankeyXyNodeView nodeView, IStringFormatting stringFormatting)
            : base(nodeView, stringFormatting)
        {
        }
        public override IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            if (token == dt.j("507", 60234))
            {
                return new _DataValueInfo(this._nodeView._value, this._stringFormatting);
            }
            if (token == dt.j("508", 62159))
            {
                return new _DataValueInfo((DataValueType)this._nodeView._weight(), this._stringFormatting);
            }
            if (token == dt.j("509", 58242))
            {
                if (index != null)
                {
                    int i = (int)(double)index.Value;
                    return this._generateBahavior(this._nodeView._incomes.get(i), path, true, this._stringFormatting);
                }
            }
            if (token == dt.j("510", 58820))
            {
                if (index != null)
                {
                    int i = (int)(double)index.Value;
                    return this._generateBahavior(this._nodeView._outcomes.get(i), path, false, this._stringFormatting);
                }
            }
            return null;
        }
        private IValue _generateBahavior(ISankeyXyFlowView flow, string path, bool useSource, IStringFormatting stringFormatting)
        {
            if (flow != null)
            {
                if (path == dt.j("511", 61847))
                {
                    var value =
                        useSource == true ?
                            (DataValueType)flow._source._value
                            :
                            (flow._target != null ?
                                (DataValueType)flow._target._value
                                :
                                null);
                    return new _DataValueInfo((DataValueType)value, stringFormatting);
                }
                if (path == dt.j("512", 63498))
                {
                    return new _DataValueInfo((DataValueType)flow._weight, stringFormatting);
                }
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyFlowConditionalFormattingRule : _ConditionalFormattingRule<ISankeyFlowView>
    {
        public _SankeyFlowConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
            : base(option, pluginOptions, pluginCollection)
        {
        }
        protected override ISankeyFlowView _findActionTarget(IRuleActionOption option)
        {
            if (option.targetElement == null || option.targetElement == dt.j("1445", 58311))
            {
                return this._current();
            }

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
    public class _SourceTargetValueInfo : _ValueInfo, ISourceTargetValue
    {
        private readonly DataValueType _source;

        private readonly DataValueType _target;

        private readonly IStringFormatting _stringFormatting;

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

                return String.Concat(this._stringFormatting.format(format, this._source, type), dt.j("513", 59403), this._stringFormatting.format(format, this._target, type));
            }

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
