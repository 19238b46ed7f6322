/*
 * Checks that a list of bin steps never decreases. In strict mode the first drop is reported
 * through _processError; otherwise each out-of-order value is spliced out and scanning continues.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BinStepsValidator : _BaseValidator<List<double>> 
    {
        public _BinStepsValidator (bool strictMode = true)
            : base(strictMode) { }

        public override List<double> validate(List<double> steps, string propName, object instance)
        {
            // Null or empty input is returned as is, so get(0) below is only reached with at least
            // one element.
            if (steps == null || steps.Count == 0)
            {
                return steps;
            }
            var previous = steps.get(0);
            for (var i = 1; i < steps.Count; i++)
            {
                var step = steps.get(i);
                if (step < previous)
                {
                    switch (this._strictMode)
                    {
                        case true:
                            this._processError(steps, propName, instance, ErrorCode.Chart_Calculate_DescendingSequence_Error);
                            // Strict mode stops at the first drop and returns steps without
                            // checking the rest.
                            return steps;
                        case false:
                            // The value is spliced out and i is stepped back, so the element that
                            // slides into index i is compared with the same previous; for example,
                            // 1,3,2,4 becomes 1,3,4.
                            steps.splice(i, 1);
                            i--;
                            continue;
                    }
                }
                previous = steps.get(i);
            }

            return steps;
        }
    }
}
