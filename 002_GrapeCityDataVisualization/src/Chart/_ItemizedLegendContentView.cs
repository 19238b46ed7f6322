/*
 * Base for legend content made of item views: it keeps the item list and runs intersection,
 * rendering and hit testing over _layoutedLegendItemViews, which subclasses can narrow to the
 * items they actually laid out. Each of the three skips hidden items and does nothing for a null
 * list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _ItemizedLegendContentView : _LegendContentView, IItemizedLegendContentView{

        private readonly List<ILegendItemView> _items;

        public _ItemizedLegendContentView(ILegendView legendView,List<ILegendItemView> legendItemViews)
            : base(legendView)
        {
            this._items=legendItemViews;
        }

        public virtual void _init(ISize rect){}

        public virtual ISize calcInnerContentSize(){return null;}

        /// <summary>
        /// Null when the owner is not an itemized legend view.
        /// </summary>
        public _ItemizedLegendView _itemizedLegendView() { return this._owner as _ItemizedLegendView; }

        public List<ILegendItemView> _legendItemViews(){return this._items;}

        public virtual List<ILegendItemView> _layoutedLegendItemViews(){return this._legendItemViews();}

        /// <summary>
        /// True as soon as any corner of the rotated rectangle falls inside a visible item's
        /// rectangle; only corners are tested.
        /// </summary>
        public override bool _intersectWith(_RectangleShape rotatedRectangle)
        {
            List<ILegendItemView> items=this._layoutedLegendItemViews();
            if(items==null) return false;

            foreach(ILegendItemView legendItemView in items)
            {
                if(!legendItemView._isVisible())
                    continue;

                IRectangle rect=legendItemView._rectangle();
                if(rect.contains(rotatedRectangle.leftTop)
                   ||rect.contains(rotatedRectangle.leftBottom)
                   ||rect.contains(rotatedRectangle.rightTop)
                   ||rect.contains(rotatedRectangle.rightBottom))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void _renderInnerContent(IRender render,IRectangle rectangle,IRenderContext context){
            base._renderInnerContent(render,rectangle,context);

            List<ILegendItemView> items=this._layoutedLegendItemViews();

            if(items==null)
                return;

            foreach(ILegendItemView legendItemView in items)
            {
                if(!legendItemView._isVisible())
                    continue;

                legendItemView._render(render,context);
            }


        }

        /// <summary>
        /// The first visible item, in list order, that reports a hit wins; with none, the base
        /// content is tested.
        /// </summary>
        protected override IHitTestResult _hitTestContent(IPoint point,int currentZLevel,IPrediction<IHitTestResult> prediction){

            List<ILegendItemView> items=this._layoutedLegendItemViews();

            if(items!=null)
            {
                foreach(ILegendItemView legendItemView in items)
                {
                    if(!legendItemView._isVisible())
                        continue;

                    IHitTestResult result=legendItemView._hitTest(point,currentZLevel,prediction);
                    if(result!=null)
                    {
                        return result;
                    }
                }
            }

            return base._hitTestContent(point,currentZLevel,prediction);
        }
    }
}
