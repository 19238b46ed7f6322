/*
 * Provides sort definitions that can be compared by value. _SortDefinition carries only a
 * direction, and _FieldSortDefinition adds the data field and aggregate to sort by. equalsWith in
 * the base class checks for null, then identity, then direction. The override calls the base check
 * first, then requires the other object to be an IFieldSortDefinition with the same aggregate and
 * an equal field, as judged by the field's own equalsWith.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 排序定义
    /// </summary>
    public class _SortDefinition : ISortDefinition
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ascending">是否为升序</param>
        public _SortDefinition(bool ascending)
        {
            // The direction is set only here; the private setter keeps it fixed after
            // construction.
            this._isAscending = ascending;
        }

        /// <summary>
        /// 是否为升序
        /// </summary>
        public bool _isAscending { get; private set; }

        /// <summary>
        /// 比较两个排序定义是否相等
        /// </summary>
        /// <param name="other">排序定义</param>
        /// <returns>如果两个排序定义相等，返回true，否则返回false</returns>
        public virtual bool equalsWith(ISortDefinition other)
        {
            // Null is never equal.
            if (other == null)
            {
                return false;
            }
            // Reference identity short-circuits to true.
            if (this == other)
            {
                return true;
            }
            // Only the direction is compared, so a plain sort compared with a field sort of the
            // same direction returns true from this side, while the field sort's override returns
            // false for a plain sort.
            return this._isAscending == other._isAscending;
        }
    }

    /// <summary>
    /// 字段排序定义
    /// </summary>
    public class _FieldSortDefinition : _SortDefinition, IFieldSortDefinition
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="field">数据字段</param>
        /// <param name="ascending">是否为升序</param>
        /// <param name="aggregate">数据字段声明</param>
        public _FieldSortDefinition(IDataField field, bool ascending, Options.Aggregate aggregate) : base(ascending)
        {
            this._dataField = field;
            this._aggregate = aggregate;
        }

        /// <summary>
        /// 数据字段
        /// </summary>
        public IDataField _dataField { get; private set; }

        /// <summary>
        /// 聚合方式
        /// </summary>
        public Options.Aggregate _aggregate { get; private set; }

        /// <summary>
        /// 比较两个字段排序定义是否相等
        /// </summary>
        /// <param name="other">字段排序定义定义</param>
        /// <returns>如果两个排序定义相等，返回true，否则返回false</returns>
        public override bool equalsWith(ISortDefinition other)
        {
            // The base check runs first, covering null, identity and direction.
            if (!base.equalsWith(other))
            {
                return false;
            }
            // An object with a matching direction is still unequal here unless it is an
            // IFieldSortDefinition.
            if (!(other is IFieldSortDefinition))
            {
                return false;
            }
            var fieldSortDefinition = other as IFieldSortDefinition;
            // The aggregates must match exactly; for example, Sum and Max on the same field are
            // not equal.
            if (this._aggregate != fieldSortDefinition._aggregate)
            {
                return false;
            }
            // Field equality is left to the data field's own equalsWith.
            return this._dataField.equalsWith(fieldSortDefinition._dataField);
        }
    }
}
