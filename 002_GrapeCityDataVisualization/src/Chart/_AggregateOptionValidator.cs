/*
 * Checks an aggregate option list: a non-null list is returned unchanged, while null is reported
 * as too few items.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

public class _AggregateOptionValidator : _BaseValidator<List<IAggregateOption>?>
{
    public _AggregateOptionValidator(bool strictMode) : base(strictMode)
    {
    }

    public override List<IAggregateOption>? validate(List<IAggregateOption>? value, string propName, object? instance)
    {
        if (value != null)
        {
            return value;
        }
        // Only null reaches this point, and the value is still returned after the error is
        // reported.
        _processError(value, propName, instance, ErrorCode.TooFewItem);
        return value;
    }
}
