/*
 * Bundles a group's options, its entry render items and a maximum label width, storing the passed
 * references unchecked.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    class GroupRenderItem
    {
        public GroupRenderItem(double maxLabelWidth, Options.Group options, List<EntryRenderItem> entries)
        {
            MaxLabelWidth = maxLabelWidth;
            Options = options;
            Entries = entries;
        }

        /// <summary>
        /// Outside code can set this width, but the private getter lets only this class read it.
        /// </summary>
        public double MaxLabelWidth { private get; set; }
        public Options.Group Options { get; set; }
        public List<EntryRenderItem> Entries { get; set; }
    }
}
