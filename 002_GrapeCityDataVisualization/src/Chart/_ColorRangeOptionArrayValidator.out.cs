// Copies kept out of the build, moved unchanged from _ColorRangeOptionArrayValidator.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;
    using TypeManager=GrapeCity.DataVisualization.TypeScript.TypeManager;
public class _PiecewiseColorValidator : _BaseValidator<IColorOption> {
        /// <summary>
        /// Returns null for null input and passes CSS colors through. A linear gradient is reported
        /// as unsupported only when the instance's strict mode is true. It is then replaced by a
        /// CSS color option with the first color stop's color, or by null when it has no stops. Any
        /// other color kind is reported and yields null.
        /// </summary>
        public _PiecewiseColorValidator(bool strictMode = true) : base(strictMode){}public override IColorOption validate(IColorOption value, string propName, object instance) {if(value==null){return null;}if(((object)value) is ICssColorOption){return value;}if(((object)value) is ILinearGradientOption){bool? strictMode=_getInstanceStrictMode(instance);if(strictMode!=null){if(strictMode.Value){this._processError(TypeManager.e(value), propName, instance, ErrorCode.PiecewiseBoxLinearGradientNotSupported);}}ILinearGradientOption g = (object)value as ILinearGradientOption;if((object)g.colorStops!=null){if(g.colorStops.Count>0){return new _CssColorOption(null, strictMode, null){color=g.colorStops.get(0).color};}}return null;}this._processError(TypeManager.e(value), propName, instance, ErrorCode.PiecewiseBoxLinearGradientNotSupported);return null;}}
}
