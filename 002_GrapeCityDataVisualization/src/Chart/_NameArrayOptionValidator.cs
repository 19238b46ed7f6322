/*
 * Removes names that are null, empty or whitespace only, without reporting anything. A null list
 * stays null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NameArrayOptionValidator : _BaseValidator<List<string>>
    {
        public _NameArrayOptionValidator(bool strictMode = true) : base(strictMode) { }
        public override List<string> validate(List<string> names, string propName, object instance)
        {
            if (names == null)
            {
                return null;
            }
            return names.filter((name) => name != null && name.trim() != "");
        }
    }
}
