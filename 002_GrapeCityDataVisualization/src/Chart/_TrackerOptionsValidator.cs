/*
 * Filters tracker options in place according to where they apply. When built with isAxis, only
 * Line and Area types survive; otherwise only CrossX and CrossY do. Null entries are dropped
 * silently, and any other type is reported by its enum name through _processError and then
 * removed.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TrackerOptionsValidator : _BaseValidator<List<ITrackerOption>>
    {
        private readonly bool _isAxis;

        public _TrackerOptionsValidator(bool strictMode, bool isAxis = false) : base(strictMode)
        {
            this._isAxis = isAxis;
        }
        public override List<ITrackerOption> validate(List<ITrackerOption> trackerOptions, string propName, object instance)
        {
            if (trackerOptions == null)
            {
                return null;
            }
            // Iterates backward so that splice never shifts entries not yet checked.
            for (var i = trackerOptions.Count - 1; i >= 0; i--)
            {
                var trackerOption = trackerOptions.get(i);
                if (trackerOption == null)
                {
                    trackerOptions.splice(i, 1);
                    continue;
                }
                if (_isAxis && (trackerOption.type == TrackerType.Line || trackerOption.type == TrackerType.Area))
                {
                    continue;
                }
                if (!_isAxis && (trackerOption.type == TrackerType.CrossX || trackerOption.type == TrackerType.CrossY))
                {
                    continue;
                }
                // The error text is the enum's string name derived from its integer value, not the
                // number itself.
                var text = _EnumExtension._toEnumStringFromEnumValue((int)trackerOption.type, typeof(TrackerType));
                this._processError(text, propName, instance, ErrorCode.PARAMETER_VALUE_MISMATCH);
                trackerOptions.splice(i, 1);
            }
            return trackerOptions;
        }
    }
}
