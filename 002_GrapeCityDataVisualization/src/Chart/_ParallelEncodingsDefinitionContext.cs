/*
 * Carries the Parallel encodings from the builder's build step to the definition constructor. The
 * builder writes the category, detail and value slots, and _createEncodingsDefinition reads them
 * together with the slots of the base context. The setters are public so the builder can replace
 * whole lists.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Parallel编码定义上下文。
    /// </summary>
    public class _ParallelEncodingsDefinitionContext : _BaseEncodingsDefinitionContext, IParallelEncodingsDefinitionContext
    {
        /// <summary>
        /// Starts null and stays null when the options have no category.
        /// </summary>
        private ISingleFieldCategoryEncodingDefinition _m_categoryEncodingDefinition;

        /// <summary>
        /// 类别编码定义。
        /// </summary>
        public ISingleFieldCategoryEncodingDefinition _categoryEncodingDefinition
        {
            get { return this._m_categoryEncodingDefinition; }
            set { this._m_categoryEncodingDefinition = value; }
        }

        private List<IValueEncodingDefinition> _m_valueEncodingDefinitions;

        /// <summary>
        /// 值编码定义。
        /// </summary>
        public List<IValueEncodingDefinition> _valueEncodingDefinitions
        {
            get { return this._m_valueEncodingDefinitions; }
            set { this._m_valueEncodingDefinitions = value; }
        }

        private List<ISingleFieldDetailEncodingDefinition> _m_detailEncodingDefinitions;

        /// <summary>
        /// 细节编码定义。
        /// </summary>
        public List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions
        {
            get { return this._m_detailEncodingDefinitions; }
            set { this._m_detailEncodingDefinitions = value; }
        }

        /// <summary>
        /// 初始化Parallel编码定义上下文。
        /// </summary>
        /// <param name="plotDefinition">图绘制定义。</param>
        public _ParallelEncodingsDefinitionContext(IPlotDefinition plotDefinition)
            : base(plotDefinition)
        {
            // Both lists start empty, so a context whose slots are never reassigned still hands
            // non-null lists to the definition. This matters because
            // _getSingleFieldDetailDefinition reads Count on the detail list.
            this._detailEncodingDefinitions = new List<ISingleFieldDetailEncodingDefinition>();
            this._valueEncodingDefinitions = new List<IValueEncodingDefinition>();
        }
    }
}
