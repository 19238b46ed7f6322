/*
 * Holds the encoding definitions of a cartesian plot and works out which value encodings the plot
 * actually uses. The five legend encodings, the text, tooltip and extend lists, and the filter are
 * passed to the base class. This class keeps the hierarchical category, the value list and the
 * single-field details. The constructor stores these and then derives the effective value list
 * once, so later reads through _getValueEncodingDefinitions all see the same filtered list. A null
 * category marks a plot with no category axis, and in that case XY-style value encodings take
 * priority over all other value encodings.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// The five IEncodingLegendDefinition type arguments match the five legend encodings (color,
    /// shape, size, background color, lightness) that the constructor passes to the base.
    /// </summary>
    public class _CartesianEncodingsDefinition : _BaseEncodingsDefinition<IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition>, ICartesianEncodingsDefinition
    {
        private readonly ICartesianHierarchicalCategoryEncodingDefinition _categoryEncodingDefinition;
        private readonly System.Collections.Generic.List<IValueEncodingDefinition> _valueEncodingDefinitions;
        private readonly System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions;
        /// <summary>
        /// Set only by the constructor, from _createCartesianValueEncodingDefinitions, and read
        /// back unchanged by _getValueEncodingDefinitions.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<IValueEncodingDefinition> _cartesianValueEncodingDefinitions;

        public _CartesianEncodingsDefinition(
            IPlotDefinition owner,
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition,
            System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions,
            System.Collections.Generic.List<IValueEncodingDefinition> valueEncodingDefinitions,
            IEncodingLegendDefinition colorEncodingDefinition,
            IEncodingLegendDefinition shapeEncodingDefinition,
            IEncodingLegendDefinition sizeEncodingDefinition,
            IEncodingLegendDefinition backgroundColorEncodingDefinition,
            IEncodingLegendDefinition lightnessEncodingDefinition,
            System.Collections.Generic.List<IAggregateContentEncodingDefinition> textEncodingDefinitions,
            System.Collections.Generic.List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions,
            System.Collections.Generic.List<IAggregateContentEncodingDefinition> extendEncodingDefinitions,
            IFilterDefinition filterEncodingDefinition
            ) : base(owner, colorEncodingDefinition, shapeEncodingDefinition, sizeEncodingDefinition, backgroundColorEncodingDefinition, lightnessEncodingDefinition, textEncodingDefinitions, tooltipEncodingDefinitions, extendEncodingDefinitions, filterEncodingDefinition)
        {
            _categoryEncodingDefinition = categoryEncodingDefinition;
            _valueEncodingDefinitions = valueEncodingDefinitions;
            _detailEncodingDefinitions = detailEncodingDefinitions;
            // This must run after the three assignments above because it reads
            // _valueEncodingDefinitions and _categoryEncodingDefinition. A null value list would
            // throw on Count here.
            _cartesianValueEncodingDefinitions = _createCartesianValueEncodingDefinitions();
        }

        /// <summary>
        /// Without a category, XY-style value encodings win: values [xy1, agg, xy2] give [xy1, xy2]
        /// and agg is dropped. Values [agg1, agg2] give both, since none is XY-style. With a
        /// category, every value is kept.
        /// </summary>
        protected System.Collections.Generic.List<IValueEncodingDefinition> _createCartesianValueEncodingDefinitions()
        {
            if (_valueEncodingDefinitions.Count > 0)
            {
                if (_categoryEncodingDefinition == null)
                {
                    var xyStyleValueEncodingDefinitions = new System.Collections.Generic.List<IValueEncodingDefinition>();
                    var otherParamValueEncodingDefinitions = new System.Collections.Generic.List<IValueEncodingDefinition>();

                    foreach (var valueEncodingDefinition in _valueEncodingDefinitions)
                    {
                        if (valueEncodingDefinition is IXyStyleValueEncodingDefinition)
                        {
                            xyStyleValueEncodingDefinitions.push(valueEncodingDefinition);
                        }
                        else
                        {
                            otherParamValueEncodingDefinitions.push(valueEncodingDefinition);
                        }
                    }

                    // Only one group is returned, never a mix, so XY-style and other value
                    // encodings are not combined on a plot that has no category.
                    if (xyStyleValueEncodingDefinitions.Count > 0)
                    {
                        return xyStyleValueEncodingDefinitions;
                    }
                    else
                    {
                        return otherParamValueEncodingDefinitions;
                    }
                }
                else
                {
                    // This returns the stored list instance itself rather than a new list.
                    return _valueEncodingDefinitions;
                }
            }
            else
            {
                // An empty value list yields a new empty list, whether or not a category is set.
                return new System.Collections.Generic.List<IValueEncodingDefinition>();
            }
        }

        public ICartesianHierarchicalCategoryEncodingDefinition _getCartesianCategoryEncodingDefinition()
        {
            return _categoryEncodingDefinition;
        }

        /// <summary>
        /// The mirror detail is a detail definition whose _group is Category.
        /// </summary>
        public ISingleFieldDetailEncodingDefinition _getMirrorDetailEncodingDefinition()
        {
            return _Utility._find(_detailEncodingDefinitions, detailEncodingDefinition =>
            {
                return detailEncodingDefinition._group == _DetailEncodingGroup.Category;
            });
        }
        /// <summary>
        /// Details in the Unknown group are matched here along with ClusterOrStack, so an ungrouped
        /// detail can still drive clustering or stacking.
        /// </summary>
        public ISingleFieldDetailEncodingDefinition _getClusterOrStackDetailEncodingDefinition()
        {
            return _Utility._find(_detailEncodingDefinitions, detailEncodingDefinition =>
            {
                return detailEncodingDefinition._group == _DetailEncodingGroup.ClusterOrStack || detailEncodingDefinition._group == _DetailEncodingGroup.Unknown;
            });
        }

        public System.Collections.Generic.IReadOnlyList<IValueEncodingDefinition> _getValueEncodingDefinitions()
        {
            return _cartesianValueEncodingDefinitions;
        }
    }
}
