/*
 * Resolves identifier names against a single overlay item model. "overlayDataItem" returns the
 * model itself, a name with the Excel-binding prefix is evaluated as an expression against the
 * model, and any other name yields null.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemIdentifierProxy : IIdentifierProxy, IQueryInterface
    {
        readonly IOverlayItemModel context;
        public _OverlayItemIdentifierProxy(IOverlayItemModel context)
        {
            this.context = context;
        }
        public object getIdentifierValue(string identifier)
        {
            if (identifier == "overlayDataItem")
            {
                return context;
            }

            // The prefix is 24 characters, so something must follow it.
            // "_excelExpressionBinding_Sales" is evaluated with "Sales" as the expression, while
            // the bare prefix returns null.
            if (identifier.Length > 24)
            {
                if(StringExtension.substring(identifier, 0, 24) == "_excelExpressionBinding_")
                {
                    if (context != null)
                    {
                        // The expression is parsed into a new binding on every lookup. With no
                        // model, prefixed names return null.
                        _ExcelExpressionBinding excelExpressionBinding = new _ExcelExpressionBinding(StringExtension.substring(identifier, 24));

                        return excelExpressionBinding._getValue(context);
                    }
                }
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "IIdentifierProxy")
            {
                return this;
            }
            return null;
        }
    }
}
