/*
 * Bundles a numeric value with a Group and a list of ad items. The constructor assigns all three,
 * and Group and Items can be replaced later through their setters.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class GroupValueItem
    {
        private double _value;

        public GroupValueItem(double value, Group group, List<ad> items)
        {
            Value = value;
            Group = group;
            Items = items;
        }

        public double Value
        {
            set { _value = value; }
        }

        public Group Group { get; set; }

        public List<ad> Items { get; set; }
    }
}
