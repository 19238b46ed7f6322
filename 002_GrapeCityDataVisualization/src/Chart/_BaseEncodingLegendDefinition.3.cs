/*
 * Serves as the base for legends driven by an encoding. It holds the legend type, visual type,
 * label, sort and format given at construction and exposes the owning plot definition. The legend
 * option is resolved lazily through the owner's pick policy for this legend type and cached, with
 * a default option substituted when nothing is found. Subclasses supply the data model, and may
 * narrow the default merge rule. That default rule accepts any encoding legend on the same plot.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region 公共类

    /// <summary>
    /// 类_BaseEncodingLegendDefinition定义了条件图例
    /// </summary>
    public abstract class _BaseEncodingLegendDefinition : _BaseDefinition<IPlotDefinition>, IEncodingLegendDefinition
    {
        #region 构造函数

        /// <summary>
        /// 构造_BaseEncodingLegendDefinition的实例
        /// </summary>
        /// <param name="owner">条件映射和图例属于的绘制定义</param>
        /// <param name="legendType"></param>
        /// <param name="legendVisualType"></param>
        /// <param name="label"></param>
        /// <param name="sortDefinition"></param>
        /// <param name="format"></param>
        public _BaseEncodingLegendDefinition(IPlotDefinition owner, Options.LegendType legendType, LegendVisualType legendVisualType, string label, ISortDefinition sortDefinition, string format = null)
            : base(owner)
        {
            // In the shown code these properties are assigned only here, since their setters are
            // private. They therefore keep their construction values for the life of the instance.
            _legendType = legendType;
            _legendVisualType = legendVisualType;
            _label = label;
            _sortDefinition = sortDefinition;
            _format = format;
        }

        #endregion

        #region 公共属性

        /// <inheritdoc />
        public Options.LegendType _legendType { get; private set; }

        /// <inheritdoc />
        public LegendVisualType _legendVisualType { get; private set; }

        /// <inheritdoc />
        public string _label { get; private set; }

        /// <inheritdoc />
        public string _format { get; private set; }

        /// <inheritdoc />
        public ISortDefinition _sortDefinition { get; private set; }

        #endregion

        #region 公共接口

        #region IEncodingLegendDefinitionn接口实现

        /// <inheritdoc />
        public Options.ILegendOption _getLegendOption()
        {
            // The lookup runs only while the cache is empty. Because a null result is replaced by
            // a default option, later calls always return the cached value without searching
            // again.
            if (_options == null)
            {
                // The owner's pick policy chooses the option by plot and legend type. Two legends
                // of the same type on one plot therefore resolve through the same inputs.
                _options = _ownerDefinition._getLegendOptionPickPolicy()._findLegendOption(_ownerDefinition, _legendType);
                if (_options == null)
                {
                    // This fallback means callers of this method never receive null.
                    _options = new Options._LegendOption();
                }
            }
            return _options;
        }

        #endregion

        #region ILegendDefinition接口实现

        /// <inheritdoc />
        public virtual bool _canMergeWith(ILegendDefinition definition)
        {
            if (this == definition)
            {
                return true;
            }
            // Legends owned by different plots never merge, even when they are otherwise alike.
            if (_ownerDefinition != definition._getPlotDefinition())
            {
                return false;
            }
            // Any other encoding legend on the same plot is accepted here. Subclasses that need
            // stricter matching override this method.
            if (definition is _BaseEncodingLegendDefinition)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IWithPlotDefinition接口实现

        /// <inheritdoc />
        public IPlotDefinition _getPlotDefinition()
        {
            return _ownerDefinition;
        }

        #endregion

        #region 字段

        /// <summary>
        /// 图例属性选项
        /// </summary>
        private Options.ILegendOption _options;

        #endregion

        #endregion

        #region ILegendDefinition接口声明

        /// <summary>
        /// 创建图例的点和图形绘制抽象层数据模型
        /// </summary>
        /// <returns></returns>
        public abstract ILegendDataModel _createDataModel();

        #endregion
    }

    #endregion
}
