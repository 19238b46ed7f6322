/*
 * Validates a list of value options in place, allowing only positive star or pixel entries. A star
 * value option of 1 is put wherever an entry is null, non-positive or of another type.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionPixelStarValidator : _BaseValidator<List<IValueOption>>
    {
        public _ValueOptionPixelStarValidator(bool strictMode = true) : base(strictMode) { }

        public override List<IValueOption> validate(List<IValueOption> value, string propName, object instance)
        {
            if (value == null) return null;
            for (var j = 0; j < value.Count; j++)
            {
                var v = value.get(j);
                if (v == null)
                {
                    // A null entry is filled silently, without reporting an error.
                    value.set(j, _ValueOptionExtension._starValueOption(1));
                }
                else
                {
                    switch (v.type)
                    {
                        case ValueOptionType.Star:
                        case ValueOptionType.Pixel:
                            if (v.value <= 0)
                            {
                                // Reported with a lower bound of 0 that is open, so 0 itself is
                                // rejected; even a bad pixel entry is replaced by a star value.
                                _processValueOptionError(v, true, propName, instance, 0, null, true, false);
                                value.set(j, _ValueOptionExtension._starValueOption(1));
                            }
                            break;
                        default:
                            // Unsupported types are reported without bounds.
                            _processValueOptionError(v, false, propName, instance, null, null, false, false);
                            value.set(j, _ValueOptionExtension._starValueOption(1));
                            break;
                    }
                }
            }
            return value;
        }
    }
}
