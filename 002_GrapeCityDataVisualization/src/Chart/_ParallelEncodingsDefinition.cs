/*
 * Holds the finished encodings of a Parallel plot: an optional category encoding, a list of
 * single-field detail encodings and a list of value encodings, on top of the color, shape, size,
 * background color, lightness, text, tooltip, extend and filter encodings kept by the base class.
 * The builder creates it once from a filled context. The three Parallel slots are set only in the
 * constructor, through private setters. Callers read the category directly and take at most the
 * first detail encoding.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Parallel编码定义。
    /// </summary>
    public class _ParallelEncodingsDefinition : _BaseEncodingsDefinition<IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition>, IParallelEncodingsDefinition
    {
        /// <summary>
        /// May be null; the builder passes null when the options have no category field or the
        /// field cannot be resolved against the data schema.
        /// </summary>
        private ISingleFieldCategoryEncodingDefinition _m_parallelCategoryEncodingDefinition;

        /// <summary>
        /// Parallel分类编码定义。
        /// </summary>
        public ISingleFieldCategoryEncodingDefinition _parallelCategoryEncodingDefinition
        {
            get { return _m_parallelCategoryEncodingDefinition; }
            private set { _m_parallelCategoryEncodingDefinition = value; }
        }

        /// <summary>
        /// Exposed read-only, but it is the same list object the builder put in the context,
        /// because the constructor stores the reference rather than a copy.
        /// </summary>
        private IReadOnlyList<IValueEncodingDefinition> _m_parallelValueEncodingDefinitions;

        /// <summary>
        /// Parallel值编码定义。
        /// </summary>
        public IReadOnlyList<IValueEncodingDefinition> _parallelValueEncodingDefinitions
        {
            get { return _m_parallelValueEncodingDefinitions; }
            private set { _m_parallelValueEncodingDefinitions = value; }
        }

        /// <summary>
        /// The builder may collect several detail encodings, yet _getSingleFieldDetailDefinition
        /// hands out only the first one.
        /// </summary>
        private IReadOnlyList<ISingleFieldDetailEncodingDefinition> _m_parallelDetailEncodingDefinitions;

        /// <summary>
        /// Parallel细节编码定义。
        /// </summary>
        public IReadOnlyList<ISingleFieldDetailEncodingDefinition> _parallelDetailEncodingDefinitions
        {
            get { return _m_parallelDetailEncodingDefinitions; }
            private set { _m_parallelDetailEncodingDefinitions = value; }
        }

        /// <summary>
        /// Parallel编码定义。
        /// </summary>
        public _ParallelEncodingsDefinition(
            IPlotDefinition owner,
            ISingleFieldCategoryEncodingDefinition categoryEncodingDefinition,
            List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions,
            List<IValueEncodingDefinition> valueEncodingDefinitions,
            IEncodingLegendDefinition colorEncodingDefinition,
            IEncodingLegendDefinition shapeEncodingDefinition,
            IEncodingLegendDefinition sizeEncodingDefinition,
            IEncodingLegendDefinition backgroundColorEncodingDefinition,
            IEncodingLegendDefinition lightnessEncodingDefinition,
            List<IAggregateContentEncodingDefinition> textEncodingDefinitions,
            List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions,
            List<IAggregateContentEncodingDefinition> extendEncodingDefinitions,
            IFilterDefinition filterEncodingDefinition
        )
            : base(owner, colorEncodingDefinition, shapeEncodingDefinition, sizeEncodingDefinition, backgroundColorEncodingDefinition, lightnessEncodingDefinition, textEncodingDefinitions, tooltipEncodingDefinitions, extendEncodingDefinitions, filterEncodingDefinition)
        {
            this._parallelCategoryEncodingDefinition = categoryEncodingDefinition;
            this._parallelDetailEncodingDefinitions = detailEncodingDefinitions;
            this._parallelValueEncodingDefinitions = valueEncodingDefinitions;
        }

        /// <summary>
        /// 获取类别编码定义。
        /// </summary>
        /// <returns>类别编码定义。</returns>
        public ISingleFieldCategoryEncodingDefinition _getCategoryEncodingDefinition()
        {
            return this._parallelCategoryEncodingDefinition;
        }

        /// <summary>
        /// 获取单个字段细节编码定义。
        /// </summary>
        /// <returns>单个字段细节编码定义。</returns>
        public ISingleFieldDetailEncodingDefinition _getSingleFieldDetailDefinition()
        {
            // Expects a non-null detail list. An empty list yields null instead of failing, so
            // callers must handle a missing detail. With two details, only index 0 is returned.
            if (this._parallelDetailEncodingDefinitions.Count > 0)
            {
                return this._parallelDetailEncodingDefinitions.get(0);
            }
            return null;
        }
    }
}
