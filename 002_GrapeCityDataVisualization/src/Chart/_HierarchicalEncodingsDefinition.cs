/*
 * Holds the encodings of a hierarchical plot: the legend, text, tooltip, extend and filter
 * encodings go to the shared base, while the detail and value lists are kept here. Although both
 * are lists, consumers read them only through the two getters, which expose just the first entry
 * or null. Instances come from the plot definition's empty factory or from the hierarchical
 * builder.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalEncodingsDefinition : _BaseEncodingsDefinition<IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition>, IHierarchicalEncodingsDefinition
    {
        /// <summary>
        /// Every legend slot is typed as the plain IEncodingLegendDefinition, so the base class is
        /// closed over that one type five times.
        /// </summary>
        public _HierarchicalEncodingsDefinition(
            IPlotDefinition owner,
            List<IHierarchicalFieldsDetailEncodingDefinition> detailEncodingDefinitions,
            List<IAggregateValueEncodingDefinition> valueEncodingDefinitions,
            IEncodingLegendDefinition colorEncodingDefinition,
            IEncodingLegendDefinition shapeEncodingDefinition,
            IEncodingLegendDefinition sizeEncodingDefinition,
            IEncodingLegendDefinition backgroundColorEncodingDefinition,
            IEncodingLegendDefinition lightnessEncodingDefinition,
            List<IAggregateContentEncodingDefinition> textEncodingDefinitions,
            List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions,
            List<IAggregateContentEncodingDefinition> extendEncodingDefinitions,
            IFilterDefinition filterEncodingDefinition) : base(owner, colorEncodingDefinition, shapeEncodingDefinition, sizeEncodingDefinition, backgroundColorEncodingDefinition, lightnessEncodingDefinition, textEncodingDefinitions, tooltipEncodingDefinitions, extendEncodingDefinitions, filterEncodingDefinition)
        {
            // The lists are stored as given, not copied, so later changes to the caller's list
            // show through these properties.
            this._hierarchicalValueEncodingDefinitions = valueEncodingDefinitions;
            this._hierarchicalDetailEncodingDefinitions = detailEncodingDefinitions;
        }

        private List<IAggregateValueEncodingDefinition> hierarchicalValueEncodingDefinitions;
        public List<IAggregateValueEncodingDefinition> _hierarchicalValueEncodingDefinitions
        {
            get { return hierarchicalValueEncodingDefinitions; }
            private set { hierarchicalValueEncodingDefinitions = value; }
        }
        private List<IHierarchicalFieldsDetailEncodingDefinition> hierarchicalDetailEncodingDefinitions;
        public List<IHierarchicalFieldsDetailEncodingDefinition> _hierarchicalDetailEncodingDefinitions
        {
            get { return hierarchicalDetailEncodingDefinitions; }
            private set { hierarchicalDetailEncodingDefinitions = value; }
        }

        /// <summary>
        /// Gives the single detail encoding a hierarchical plot uses: the first list entry, or null
        /// when the list is empty; any later entries are ignored. The list must not be null, since
        /// Count is read without a check.
        /// </summary>
        public IHierarchicalFieldsDetailEncodingDefinition _getHierarchicalFieldsDetailEncodingDefinition()
        {
            if (_hierarchicalDetailEncodingDefinitions.Count > 0)
            {
                return _hierarchicalDetailEncodingDefinitions.get(0);
            }
            return null;
        }

        /// <summary>
        /// Same rule as for details: an empty list yields null, and with two value encodings only
        /// the first is used. A null list is not allowed here either.
        /// </summary>
        public IAggregateValueEncodingDefinition _getAggregateValueEncodingDefinition()
        {
            if (_hierarchicalValueEncodingDefinitions.Count > 0)
            {
                return _hierarchicalValueEncodingDefinitions.get(0);
            }
            return null;
        }
    }
}
