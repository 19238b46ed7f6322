/*
 * Holds one property-change callback, replaced by each assignment to the write-only property, and
 * calls it with this object and the changed property's name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// INotifyPropertyChanged实现
    /// </summary>
    public class _NotifyPropertyChange : INotifyPropertyChanged
    {
        private _PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// propertyChanged
        /// </summary>
        public _PropertyChangedEventHandler propertyChanged{
            set{
                this._propertyChanged = value;
            }
        }
        /// <summary>
        /// 属性值修改后，通过此方法通知其它对象
        /// </summary>
        /// <param name="propertyName">修改的属性名称</param>
        public virtual void _onPropertyChanged(string propertyName)
        {
            // Nothing is raised until a handler is assigned; assigning null switches notification
            // off.
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, propertyName);
            }
        }
    }
}
