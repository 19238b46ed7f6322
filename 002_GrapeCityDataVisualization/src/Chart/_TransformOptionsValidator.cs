/*
 * Validates a list of transform options and keeps each one only if the check for its concrete type
 * passes. Unpivot, calculate and aggregate transforms each have their own rules, other non-null
 * transforms pass unchecked, and null entries are dropped. The helpers return a keep flag and may
 * also repair an option in place, such as clearing unpivot names or nulling an empty aggregate
 * outputAs. Rejected options are removed from the caller's own list, so the returned list is the
 * same instance in its original order.
 */
using ErrorCode = GrapeCity.DataVisualization.Chart.ErrorCode;
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TransformOptionsValidator : _BaseValidator<List<ITransformOption>>
    {
        public _TransformOptionsValidator(bool strictMode = true) : base(strictMode)
        {
        }
        public override List<ITransformOption> validate(List<ITransformOption> transformOptions, string propName, object instance)
        {
            if (transformOptions == null)
            {
                return null;
            }
            var results = new List<ITransformOption>();
            foreach (var transform in transformOptions)
            {
                // Type patterns are tested in order; a null transform matches none of them and
                // falls to default, where it is skipped.
                switch (transform)
                {
                    case _UnpivotTransformOption unpivotTransformOption:
                        if (_validateUnpivotTransformOption(unpivotTransformOption, instance))
                        {
                            results.push(unpivotTransformOption);
                        }
                        break;
                    case _CalculateTransformOption calculateTransformOption:
                        if (_validateCalculateTransformOption(calculateTransformOption))
                        {
                            results.push(calculateTransformOption);
                        }
                        break;
                    case _AggregateTransformOption aggregateTransformOption:
                        if (_validateAggregateTransformOption(aggregateTransformOption, instance))
                        {
                            results.push(aggregateTransformOption);
                        }
                        break;
                    default:
                        if (transform != null)
                        {
                            results.push(transform);
                        }
                        break;
                }
            }
            // Pruning is skipped when nothing was rejected; otherwise entries absent from results
            // are spliced out from the end so that indices stay valid.
            if (results.Count != transformOptions.Count)
            {
                for (var i = transformOptions.Count - 1; i >= 0; i--)
                {
                    if (results.indexOf(transformOptions.get(i)) < 0)
                    {
                        transformOptions.splice(i, 1);
                    }
                }
            }
            return transformOptions;
        }
        /// <summary>
        /// Returns whether the unpivot transform is usable. A names list of any length other than
        /// one is cleared without rejecting the option, while category.fieldAs, valueFieldAs and
        /// outputAs are all required.
        /// </summary>
        private bool _validateUnpivotTransformOption(IUnpivotTransformOption transformOption, object instance)
        {
            if (transformOption.names != null)
            {
                bool? strictMode = null;
                if (transformOption.names.Count != 1)
                {
                    strictMode = _getInstanceStrictMode(instance);
                    // A null strict mode counts as non-strict, so the names error is raised only
                    // when the instance is explicitly strict; the names are cleared either way.
                    if (strictMode != null && strictMode == true)
                    {
                        this._processError(transformOption.names, "names", transformOption, ErrorCode.PARAMETER_VALUE_MISMATCH);
                    }
                    transformOption.names = null;
                }
            }
            // For each required field, null rejects silently, while an empty string is reported
            // and then rejects.
            if (transformOption.category == null)
            {
                return false;
            }
            if (transformOption.category.fieldAs == null)
            {
                return false;
            }
            if (transformOption.category.fieldAs == "")
            {
                this._processError(transformOption.category.fieldAs, "category.fieldAs", transformOption, ErrorCode.PARAMETER_VALUE_MISMATCH);
                return false;
            }
            if (transformOption.valueFieldAs == null)
            {
                return false;
            }
            if (transformOption.valueFieldAs == "")
            {
                this._processError(transformOption.valueFieldAs, "valueFieldAs", transformOption, ErrorCode.PARAMETER_VALUE_MISMATCH);
                return false;
            }
            if (transformOption.outputAs == null)
            {
                return false;
            }
            if (transformOption.outputAs == "")
            {
                this._processError(transformOption.outputAs, "outputAs", transformOption, ErrorCode.PARAMETER_VALUE_MISMATCH);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns whether the calculate transform has a calculate value, a calculate that is a
        /// string in its JSON form, and a non-empty outputAs.
        /// </summary>
        private bool _validateCalculateTransformOption(ICalculateTransformOption transformOption)
        {
            if (transformOption.calculate == null)
            {
                return false;
            }
            // Besides the typed calculate value, the JSON from option() is checked: if it is an
            // object whose calculate property is not a JSON string, that element is reported and
            // the option is rejected.
            JsonElement? option = transformOption.option();
            if (option != null)
            {
                option = transformOption.option();
                if (option.Value._isObject() && option.Value._hasProperty("calculate"))
                {
                    option = transformOption.option();
                    var calculate = option.Value._getProperty("calculate");
                    if (!calculate._isString())
                    {
                        this._processError(calculate, "calculate", transformOption, ErrorCode.PARAMETER_VALUE_MISMATCH);
                        return false;
                    }
                }
            }
            if (transformOption.outputAs == null)
            {
                return false;
            }
            if (transformOption.outputAs == "")
            {
                this._processError(transformOption.outputAs, "outputAs", transformOption, ErrorCode.PARAMETER_VALUE_MISMATCH);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true only if at least one aggregate survives; items are repaired or removed in
        /// place inside the transform's own aggregate list.
        /// </summary>
        private bool _validateAggregateTransformOption(IAggregateTransformOption transformOption, object instance)
        {
            var aggregates = transformOption.aggregate;
            if (aggregates == null)
            {
                return false;
            }
            // An empty list is reported only when the instance is explicitly strict, but it is
            // rejected in every mode.
            if (aggregates.Count == 0)
            {
                var strictMode = _getInstanceStrictMode(instance);
                if (strictMode != null && strictMode == true)
                {
                    this._processError(aggregates, "aggregate", transformOption, ErrorCode.PARAMETER_VALUE_MISMATCH);
                }
                return false;
            }
            for (var i = aggregates.Count - 1; i >= 0; i--)
            {
                var aggregate = aggregates.get(i);
                if (aggregate != null)
                {
                    // An empty outputAs is reported and reset to null, so the aggregate stays and
                    // skips the duplicate check below.
                    if (aggregate.outputAs == "")
                    {
                        this._processError(aggregate.outputAs, "outputAs", aggregate, ErrorCode.PARAMETER_VALUE_MISMATCH);
                        aggregate.outputAs = null;
                    }
                    // An aggregate without a field is removed with no error.
                    if (aggregate.field == null)
                    {
                        aggregates.splice(i, 1);
                        continue;
                    }
                    if (aggregate.outputAs != null)
                    {
                        // Going backward, the later duplicate is removed and the first is kept.
                        // For outputAs [x, y, x], index 2 matches index 0 and is removed, and then
                        // index 0 has no match left.
                        if (_Utility._find(aggregates, a => a != aggregate && a.outputAs == aggregate.outputAs) != null)
                        {
                            this._processError(aggregate.outputAs, "outputAs", aggregate, ErrorCode.DUPLICATE_PARAMETER_VALUE, "outputAs");
                            aggregates.splice(i, 1);
                            continue;
                        }
                    }
                }
            }
            return aggregates.Count > 0;
        }
    }
}
