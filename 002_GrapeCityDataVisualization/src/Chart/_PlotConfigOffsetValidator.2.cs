/*
 * Checks an offset list where the first entry is the X offset and the second is the Y offset,
 * correcting entries in place in the given list. An absolute X below zero is reported and set to
 * 0, and a relative X above 1 is reported and set to 1. An X of any other type is reported and its
 * slot set to null. A Y of any type other than relative is reported and its slot set to null.
 * Entries past the second are not looked at, and a null list is returned as null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [ChartAPI(APIScope.Internal, since: "0.3.0")]
    public class _PlotConfigOffsetValidator : _BaseValidator<List<IValueOption>>
    {
        public _PlotConfigOffsetValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override List<IValueOption> validate(List<IValueOption> values, string propName, object instance)
        {
            if (values == null)
            {
                return null;
            }

            // Missing positions read as null, so an empty or one-entry list skips the X or Y
            // checks without any error.
            var offsetX = values.Count >= 1 ? values.get(0) : null;
            var offsetY = values.Count >= 2 ? values.get(1) : null;

            if (offsetX != null)
            {
                switch (offsetX.type)
                {
                    case ValueOptionType.Absolute:
                        {
                            // Only the lower bound applies to absolute X: -5 becomes 0, while 5000
                            // stays.
                            if (offsetX.value < 0)
                            {
                                _processValueOptionError(
                                    offsetX,
                                    true,
                                    propName,
                                    instance,
                                    -1,
                                    null,
                                    false,
                                    false
                                );
                                offsetX.value = 0;
                            }
                            break;

                        }
                    case ValueOptionType.Relative:
                        {
                            // Only the upper bound applies to relative X: 1.5 becomes 1, while
                            // -0.5 stays.
                            if (offsetX.value > 1)
                            {
                                _processValueOptionError(
                                    offsetX,
                                    true,
                                    propName,
                                    instance,
                                    null,
                                    1,
                                    false,
                                    false
                                );
                                offsetX.value = 1;
                            }
                            break;

                        }
                    default:
                        {
                            _processValueOptionError(
                                offsetX,
                                false,
                                propName,
                                instance,
                                null,
                                null,
                                false,
                                false
                            );
                            // Clearing the slot means later code finds no X offset rather than one
                            // of an unsupported type.
                            values.set(0, null);
                            break;
                        }
                }
            }

            // Y is accepted only as relative, and its value is not range-checked here.
            if (offsetY != null && offsetY.type != ValueOptionType.Relative)
            {
                _processValueOptionError(
                    offsetY,
                    false,
                    propName,
                    instance,
                    null,
                    null,
                    false,
                    false
                );

                values.set(1, null);
            }

            return values;
        }
    }
}
