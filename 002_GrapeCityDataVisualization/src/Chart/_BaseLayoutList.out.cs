// Copies kept out of the build, moved unchanged from _BaseLayoutList.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Infra;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Plugin;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// 布局列表视图基类。
    /// </summary>
    public abstract class _BaseLayoutListView<TOwnerView, TDefinition>//Base
	    :
		_RectangleView<TOwnerView>,
        ILayoutListView
		where TOwnerView : class, IView 
        where TDefinition : class, ILayoutListDefinition
    {
        /// <summary>
        /// 布局列表视图对应的布局定义。
        /// </summary>
        protected TDefinition _definition;

        /// <summary>
        /// 获取标识。
        /// </summary>
        public abstract string _id();

        /// <summary>
        /// 绘图区视图。
        /// </summary>
        public abstract IPlotAreaView _getPlotAreaView();

        /// <summary>
        /// Cache of the child layout views. It stays null until _getLayoutViews first builds it.
        /// </summary>
        private List<ILayoutView> _layoutViews;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public _BaseLayoutListView(TOwnerView ownerView, TDefinition definiiton) : base(ownerView) {
            this._definition = definiiton;
        }

        /// <summary>
        /// 布局数据。
        /// </summary>
        public virtual void _layoutData() {
            // Calling _getLayoutViews here builds the views on first use. Each view is then laid
            // out in the order the definition traverses its layout definitions.
            foreach(var i in this._getLayoutViews()) {
                i._layoutData();
            }
        }

        /// <summary>
        /// 创建布局视图列表。
        /// </summary>
        protected List<ILayoutView> _createLayoutViews() {
            var views = new List<ILayoutView>();

            // The traversal order becomes the view order. A definition whose view comes back null
            // gets no entry, so the list can be shorter than the number of definitions.
            this._definition._traverseLayoutDefinition((ILayoutDefinition definition)=> {
                var view = this._createLayoutView(definition);

                if(view != null) {
                    views.push(view);
                }
            });

            return views;
        }

        /// <summary>
        /// 创建布局视图。
        /// </summary>
        protected ILayoutView _createLayoutView(ILayoutDefinition definition) {

            // Each definition builds its own view, with this list view passed in as the owner.
            return definition._createView(this);
        }

        /// <summary>
        /// 获取布局视图列表。
        /// </summary>
        public List<ILayoutView> _getLayoutViews() {
            // Nothing here resets the cache. After the first call the same list comes back, even
            // if the definition would now traverse to other views.
            if(this._layoutViews == null) {
                this._layoutViews = this._createLayoutViews();
            }
            return this._layoutViews;
        }

        /// <summary>
        /// 释放资源。
        /// </summary>
        public virtual void dispose() {
            // Views are disposed only if they were ever built, so disposing never creates views
            // just to drop them.
            if(this._layoutViews != null) {
                foreach(var i in this._layoutViews) {
                    i.dispose();
                }
            }
        }
    }
}
