/*
 * Checks a list of colour ranges and keeps only the leading run whose upper bounds strictly
 * increase. It stops at the first null entry, the first null bound, or the first bound not above
 * the previous one, and only that last case reports an error. Null or empty input is returned
 * unchanged; otherwise a new list is returned.
 */
namespace GrapeCity.DataVisualization.Chart {
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;
    public class _ColorRangeOptionArrayValidator : _BaseValidator<List<IColorRangeOption>> {
        public _ColorRangeOptionArrayValidator(bool strictMode = true) : base(strictMode){}public override List<IColorRangeOption> validate(List<IColorRangeOption> rangeOptions, string propName, object instance) {
            double? prevRangeItemTo = null;
            if (rangeOptions == null || rangeOptions.Count == 0) {
                return rangeOptions;
            }
            List<IColorRangeOption> processedRangeOptions = new List<IColorRangeOption>();
            foreach (var rangeOption in rangeOptions) {
                if (rangeOption == null) {
                    break;
                }
                // Errors are reported against the entry's underlying option object when one
                // exists.
                var jsonOptionOrSelf = rangeOption.option() ?? (object)rangeOption;
                var rangeOptionTo = rangeOption.to;
                if (rangeOptionTo == null) {
                    break;
                }
                // For example, bounds 10, 20, 20 keep the first two entries, then report the
                // repeated 20 and stop.
                if (prevRangeItemTo != null){if(prevRangeItemTo>=rangeOptionTo){ this._processError(jsonOptionOrSelf, propName, instance, ErrorCode.PiecewiseBoxRangeOptionIncorrectType);break;}}processedRangeOptions.push(rangeOption);prevRangeItemTo=rangeOption.to;}
            return processedRangeOptions;
        }
    }}
