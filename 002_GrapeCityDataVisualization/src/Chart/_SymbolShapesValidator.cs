/*
 * Filters a list of symbol items in place and returns the same list. It drops null items, items
 * whose shape name repeats an earlier item's, and items whose shape content contains neither a
 * backslash nor a forward slash. The last two cases are reported through _processError before
 * removal.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolShapesValidator : _BaseValidator<List<ISymbolItemOption>>
    {
        public _SymbolShapesValidator(bool strictMode = true) : base(strictMode)
        {

        }
        public override List<ISymbolItemOption> validate(List<ISymbolItemOption> symbolItems, string propName, object instance)
        {
            if (symbolItems == null)
            {
                return null;
            }
            // Shape names are captured by original position before any removal, with null where
            // the item or its shape is null, so index i still refers to the same item during the
            // backward pass.
            var oldShapeLength = new List<string>();
            foreach (var item in symbolItems)
            {
                oldShapeLength.push(item != null && item.shape != null ? item.shape.name : null);
            }
            // Walking from the end means each splice only shifts items that have already been
            // visited.
            for (var i = symbolItems.Count - 1; i >= 0; i--)
            {
                var item = symbolItems.get(i);
                if (item == null)
                {
                    symbolItems.splice(i, 1);
                    continue;
                }
                if (item.shape != null)
                {
                    var content = item.shape.content;
                    // Only the later duplicate is dropped. For names [a, b, a], index 2 finds a in
                    // [a, b] and is removed, while index 0 stays.
                    if (oldShapeLength.slice(0, i).indexOf(oldShapeLength.get(i)) >= 0)
                    {
                        this._processError(oldShapeLength.get(i), propName, instance
                            , ErrorCode.PARAMETER_VALUE_MISMATCH);
                        symbolItems.splice(i, 1);
                        continue;
                    }
                    if (content != null && content.indexOf("\\") < 0 && content.indexOf("/") < 0)
                    {
                        this._processError(content, propName, instance
                            , ErrorCode.PARAMETER_VALUE_MISMATCH);
                        symbolItems.splice(i, 1);
                    }
                }
            }
            return symbolItems;
        }
    }
}
