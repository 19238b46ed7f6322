/*
 * Pairs one dimension value with its label point views and label sizes, storing the passed
 * references as given, without copying or checking them.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    class EntryRenderItem
    {
        public EntryRenderItem(IDimensionValue value, List<ITextCartesianPointView> label, List<ISize> labelSize)
        {
            Value = value;
            Label = label;
            LabelSize = labelSize;
        }

        public IDimensionValue Value { get; set; }
        public List<ITextCartesianPointView> Label { get; set; }
        public List<ISize> LabelSize { get; set; }
    }
}
