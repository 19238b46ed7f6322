/*
 * A value encoding that spans several data fields at once; the Parallel builder creates it only
 * when two or more fields resolve. Its identifier and label are computed lazily from the field
 * definitions and cached in fields, so the first call fixes them even if the underlying list
 * changes later.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>Parallel值编码定义。</summary>
    public class _ParallelValueEncodingDefinition : _BaseValueEncodingDefinition, IParallelValueEncodingDefinition
    {
        private readonly IReadOnlyList<IDataFieldDefinition> _fieldDefinitions;

        private string _label;

        /// <summary>
        /// Null means not yet computed; filled on the first _getIdentifier call.
        /// </summary>
        private string _identifier;

        /// <summary>
        /// 初始化Parallel值编码定义。
        /// </summary>
        public _ParallelValueEncodingDefinition(List<IDataFieldDefinition> fieldDefinitions, bool excludeNulls, IFilterDefinition filterDefinition, string label)
        : base(excludeNulls, filterDefinition, null)
        {
            this._label = label;
            this._fieldDefinitions = fieldDefinitions;
        }

        /// <summary>
        /// 获取字段定义集合。
        /// </summary>
        public IReadOnlyList<IDataFieldDefinition> _getFieldDefinitions()
        {
            return this._fieldDefinitions;
        }

        /// <summary>
        /// 获取标识。
        /// </summary>
        public override string _getIdentifier()
        {
            if (this._identifier == null)
            {
                var definitions = this._fieldDefinitions;
                // For fields whose encoding names are a and b, the identifier is a and b joined by
                // the separator string, in field order.
                var identifiers = definitions.map(a => a._getDataField()._getEncodingName());
                this._identifier = identifiers.join("\\n");
            }


            return this._identifier;
        }

        /// <summary>
        /// 获取标签。
        /// </summary>
        public override string _getLabel()
        {
            // A label given to the constructor is returned as it is. Otherwise the field labels
            // are joined in field order and cached.
            if (this._label == null)
            {
                var definitions = this._fieldDefinitions;
                var labels = definitions.map(a => a._label);
                this._label = labels.join("\\n");
            }


            return this._label;
        }
    }
}
