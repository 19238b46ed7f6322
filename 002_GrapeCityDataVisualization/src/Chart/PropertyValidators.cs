/*
 * Validators for chart option properties, each overriding validate from _BaseValidator. A
 * validator either returns the value to keep, returns null to drop it, or prunes bad elements from
 * the list it was given and returns that same list. Rejected values are reported through
 * _processError with an ErrorCode. List validators walk from the end so that splice never shifts
 * an index still to be visited. Some reports depend on strict mode, read through _getStrictMode or
 * _getInstanceStrictMode.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Accepts a dash array only when every token separated by whitespace or commas is a name-like
    /// token; the JSON schema pattern it publishes is separate from that runtime check.
    /// </summary>
    public class _StrokeDasharrayValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
        public _StrokeDasharrayValidator(bool strictMode = true) : base(strictMode)
        {
        }

        /// <summary>
        /// A null value passes through as null with no error; any other failing string is reported
        /// and replaced by null.
        /// </summary>
        public override string validate(string value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }
            if (_isCalculateString(value))
            {
                return value;
            }
            _processError(value, propName, instance, ErrorCode.InvalidValue);
            return null;
        }

        private bool _isCalculateString(string s)
        {
            // An empty token rejects the whole string, so "" fails and a leading or trailing
            // separator can fail too; "4, 2" splits into "4" and "2".
            foreach (string x in s.split(new RegExp(@"[\s\,]+", "")))
            {
                if (x.Length == 0)
                {
                    return false;
                }
                string t = x;
                // At most one "$" and then one "@" are stripped, in that order, so "$@a" passes
                // but "@$a" leaves "$a", which fails the pattern.
                if (t.charAt(0) == "$")
                {
                    t = t.slice(1);
                }
                if (t.charAt(0) == "@")
                {
                    t = t.slice(1);
                }
                // Each dot-separated segment must start with a lowercase letter or digit and
                // continue with word characters or hyphens; "a.b-c" and "10" pass, while "A" (no
                // ignore-case flag) and "a..b" fail.
                if (!new RegExp(@"^[0-9a-z][\w\-]*(\.[0-9a-z][\w\-]*)*$", "").test(t))
                {
                    return false;
                }
            }
            return true;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription(@"^\s*\w+\s*(\,\s*\w+\s*)*$");
        }
    }

    public class _SymbolShapesValidator : _BaseValidator<List<Options.ISymbolItemOption>>
    {
        public _SymbolShapesValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override List<Options.ISymbolItemOption> validate(List<Options.ISymbolItemOption> symbolItems, string propName, object instance)
        {
            if (symbolItems == null) return null;
            // Shape names are captured before any removal, with null for a null item or null
            // shape. Walking backward only removes index i or higher, so objects.get(i) still
            // lines up with symbolItems.get(i).
            List<string> objects = new List<string>();
            foreach (var item in symbolItems)
                objects.push(item?.shape == null ? null : item.shape.name);

            for (int i = symbolItems.Count - 1; i >= 0; i--)
            {
                var s = symbolItems.get(i);
                // Null items are dropped silently, without an error.
                if (s == null)
                    symbolItems.splice(i, 1);
                else if (s.shape != null)
                {
                    string shape_content = s.shape.content;
                    // The name is looked up only among earlier positions, so the later duplicate
                    // is removed and the first kept. For names [a, b, a], index 2 finds "a" at 0
                    // and is removed.
                    if (objects.slice(0, i).indexOf(objects.get(i)) >= 0)
                    {
                        _processError(objects.get(i), propName, instance, ErrorCode.InvalidValue);
                        symbolItems.splice(i, 1);
                        continue;
                    }
                    // Content that is present must contain "<path" or "<image" as a substring;
                    // null content is accepted.
                    if (shape_content != null && shape_content.indexOf("<path") < 0 && shape_content.indexOf("<image") < 0)
                    {
                        _processError(shape_content, propName, instance, ErrorCode.InvalidValue);
                        symbolItems.splice(i, 1);
                    }
                }

            }

            return symbolItems;
        }
    }

    public class _TemplateScopeValidator : _BaseValidator<string>
    {
        public _TemplateScopeValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override string validate(string value, string propName, object instance)
        {
            // An empty string becomes null only when strict mode is off for the instance; every
            // other value, null included, is returned unchanged.
            if (value == "")
            {
                if (!_getStrictMode(instance)) return null;
            }
            return value;
        }

    }

    public class _TrackerOptionsValidator : _BaseValidator<List<Options.ITrackerOption>>
    {
        /// <summary>
        /// Selects the allowed tracker types: for an axis, line and text; otherwise, default_ and
        /// text.
        /// </summary>
        private readonly bool _isAxis;
        public _TrackerOptionsValidator(bool strictMode, bool isAxis = false) : base(strictMode)
        {
            this._isAxis = isAxis;
        }

        public override List<Options.ITrackerOption> validate(List<Options.ITrackerOption> trackerOptions, string propName, object instance)
        {
            string target = default(string);
            if (trackerOptions == null) return null;

            for (int i = trackerOptions.Count - 1; i >= 0; i--)
            {
                var trackerOption = trackerOptions.get(i);
                // Null entries are removed without an error; disallowed types are removed after
                // reporting.
                if (trackerOption == null)
                    trackerOptions.splice(i, 1);
                else if ((_isAxis && trackerOption.type != Options.TrackerType.line && trackerOption.type != Options.TrackerType.text)
                    || (!_isAxis && trackerOption.type != Options.TrackerType.default_ && trackerOption.type != Options.TrackerType.text))
                {
                    // The enum value is turned into its string name so the error shows the option
                    // text rather than a number.
                    target = _EnumExtension._toEnumStringFromEnumValue((int)trackerOption.type, typeof(Options.TrackerType));
                    _processError(target, propName, instance, ErrorCode.InvalidValue);
                    trackerOptions.splice(i, 1);
                }
            }

            return trackerOptions;
        }
    }

    public class _TransformOptionsValidator : _BaseValidator<List<Options.ITransformOption>>
    {
        public _TransformOptionsValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override List<Options.ITransformOption> validate(List<Options.ITransformOption> transformOptions, string propName, object instance)
        {
            if (transformOptions == null) return null;
            // Nulls are left out, and options of any type not checked here are kept as they are.
            List<Options.ITransformOption> validTransformOptions = new List<Options.ITransformOption>();
            foreach (var transformoption in transformOptions)
            {
                if (transformoption is Options._UnpivotTransformOption)
                {
                    if (_unpivotValid(transformoption as Options.IUnpivotTransformOption, instance))
                        validTransformOptions.push(transformoption);
                }
                else if (transformoption is Options._CalculateTransformOption)
                {
                    if (_CalculateValid(transformoption as Options.ICalculateTransformOption))
                        validTransformOptions.push(transformoption);
                }
                else if (transformoption is Options._AggregateTransformOption)
                {
                    if (_AggregateValid(transformoption as Options.IAggregateTransformOption, instance))
                        validTransformOptions.push(transformoption);
                }
                else if (transformoption != null)
                    validTransformOptions.push(transformoption);


            }
            // The original list is pruned in place rather than replaced, so the caller keeps the
            // same list reference, now with invalid entries removed.
            if (validTransformOptions.Count != transformOptions.Count)
            {
                for (int i = transformOptions.Count - 1; i >= 0; i--)
                {
                    if (validTransformOptions.indexOf(transformOptions.get(i)) < 0)
                        transformOptions.splice(i, 1);
                }
            }

            return transformOptions;
        }

        private bool _unpivotValid(Options.IUnpivotTransformOption unpivotTransform, object instance)
        {
            bool? strictmode;
            // A names list that is present must hold exactly one entry. Otherwise it is cleared to
            // null and the option is still kept; the error is reported only when the instance's
            // strict mode is known and true.
            if (unpivotTransform.names != null && unpivotTransform.names.Count != 1)
            {
                strictmode = _getInstanceStrictMode(instance);
                if (strictmode.HasValue)
                {
                    if (strictmode.Value)
                        _processError(unpivotTransform.names, "names", unpivotTransform, ErrorCode.InvalidValue);
                }
                unpivotTransform.names = null;
            }
            // A missing category, fieldAs, valueFieldAs or outputAs rejects the option silently.
            // An empty string in any of the three names rejects it with an error.
            if (unpivotTransform.category == null) return false;
            if (unpivotTransform.category.fieldAs == null) return false;
            if (unpivotTransform.category.fieldAs == "")
            {
                _processError(unpivotTransform.category.fieldAs, "fieldAs", unpivotTransform, ErrorCode.InvalidValue);
                return false;
            }
            if (unpivotTransform.valueFieldAs == null) return false;
            if (unpivotTransform.valueFieldAs == "")
            {
                _processError(unpivotTransform.valueFieldAs, "valueFieldAs", unpivotTransform, ErrorCode.InvalidValue);
                return false;
            }
            if (unpivotTransform.outputAs == null) return false;
            if (unpivotTransform.outputAs == "")
            {
                _processError(unpivotTransform.outputAs, "outputAs", unpivotTransform, ErrorCode.InvalidValue);
                return false;
            }
            return true;
        }

        private bool _CalculateValid(Options.ICalculateTransformOption CalculateTransform)
        {
            JsonElement target3;

            if (CalculateTransform.calculate == null) return false;

            // The raw JSON behind the option is checked. When its "calculate" property is an array
            // and isJTrue_ fails on it, the value is reported and the option rejected.
            if (CalculateTransform.option() != null)
            {
                if (CalculateTransform.option().Value.isJArray_("calculate"))
                {
                    target3 = CalculateTransform.option().Value.getProp_("calculate");
                    if (!target3.isJTrue_())
                    {
                        _processError(target3, "calculate", CalculateTransform, ErrorCode.InvalidValue);
                        return false;
                    }
                }
            }

            // As with unpivot, a null outputAs rejects silently and an empty one rejects with an
            // error.
            if (CalculateTransform.outputAs == null) return false;
            if (CalculateTransform.outputAs == "")
            {
                _processError(CalculateTransform.outputAs, "outputAs", CalculateTransform, ErrorCode.InvalidValue);
                return false;
            }
            return true;
        }

        private bool _AggregateValid(Options.IAggregateTransformOption aggregateTransform, object instance)
        {
            if (aggregateTransform.aggregate == null) return false;
            List<Options.IAggregateOption> aggregateOptions = aggregateTransform.aggregate;
            // An empty aggregate list rejects the transform. The error is raised only when the
            // instance's strict mode is known and true.
            if (aggregateOptions.Count == 0)
            {
                bool? strictMode = _getInstanceStrictMode(instance);
                if (strictMode.HasValue)
                {
                    if (strictMode.Value)
                        _processError(aggregateOptions, "aggregate", aggregateTransform, ErrorCode.InvalidValue);
                }
                return false;
            }

            for (int i = aggregateOptions.Count - 1; i >= 0; i--)
            {
                var aggregateOption = aggregateOptions.get(i);
                // Null entries are skipped, not removed, and they still count toward the final
                // non-empty check.
                if (aggregateOption == null) continue;
                // An empty outputAs is reported and cleared to null, so the entry then counts as
                // unnamed and escapes the duplicate check below.
                if (aggregateOption.outputAs == "")
                {
                    _processError(aggregateOption.outputAs, "outputAs", aggregateOption, ErrorCode.InvalidValue);
                    aggregateOption.outputAs = null;
                }
                // Entries without a field are removed without an error.
                if (aggregateOption.field == null)
                {
                    aggregateOptions.splice(i, 1);
                    continue;
                }
                if (aggregateOption.outputAs == null) continue;
                // Walking backward removes the later duplicate first, after which the earlier one
                // no longer matches. For outputs [x, y, x], index 2 finds the x at 0 and is
                // removed; index 0 then finds no match and stays.
                if (_Utility._find(aggregateOptions, (o) => o != null && o != aggregateOption && o.outputAs == aggregateOption.outputAs) != null)
                {
                    _processError(aggregateOption.outputAs, "outputAs", aggregateOption, ErrorCode.NameDuplicated, "outputAs");
                    aggregateOptions.splice(i, 1);
                    continue;
                }

            }
            // The transform is valid only while at least one entry, null or not, remains in the
            // list.
            return aggregateOptions.Count > 0;
        }

    }
}
