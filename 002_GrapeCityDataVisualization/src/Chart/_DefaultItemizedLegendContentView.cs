/*
 * Measures and places the items of an itemized legend as one stacked block: a single row when the
 * coordinate orientation is horizontal, otherwise a single column. _measure measures each visible
 * item, caches the visible list and builds the row or column layout once; _init discards that
 * cache so the next _measure rebuilds it. When wrapping is on, _enlarge snapshots the current list
 * into _layoutContext, rearranges it, grows the legend size by the change and returns the space
 * saved, and _restore puts the snapshot back. _layoutInnerContent then walks the cached layout to
 * give each item its rectangle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {

    public class _DefaultItemizedLegendContentView : _ItemizedLegendContentView {

        /// <summary>
        /// Drops both cached layouts and both snapshots so the next _measure builds a fresh layout;
        /// the size argument is not used.
        /// </summary>
        public override void _init(ISize rect)
        {
            this._legendItemColumns=null;
            this._legendItemRows=null;
            _LegendItemLayoutContext context=this._layoutContext;
            context.rows=null;
            context.cols=null;
        }

        /// <summary>
        /// Holds the list copied just before the last _enlarge, so _restore can return to it.
        /// </summary>
        private readonly _LegendItemLayoutContext _layoutContext;

        /// <summary>
        /// Built lazily by _measure; only the one matching the current orientation is ever filled.
        /// </summary>
        private _LegendItemLayoutColumns _legendItemColumns;
        private _LegendItemLayoutRows _legendItemRows;

        /// <summary>
        /// Visible items from the last _measure; null before it, in which case the base class's
        /// render, hit test and intersection do nothing.
        /// </summary>
        private List<ILegendItemView> _layoutedItemViews;
        public override List<ILegendItemView> _layoutedLegendItemViews(){return this._layoutedItemViews;}

        public _DefaultItemizedLegendContentView(ILegendView legendView,List<ILegendItemView> legendItemViews)
            : base(legendView,legendItemViews)
        {
            this._layoutContext=new _LegendItemLayoutContext();
        }

        /// <summary>
        /// Puts every item into one column; later rearrangement is left to _enlarge.
        /// </summary>
        private _LegendItemLayoutColumns _buildLegendItemLayoutColumns(List<ILegendItemView> items)
        {
            _LegendItemLayoutColumns columns;

            Position titlePos=this._itemizedLegendView()._titlePosition();
            if(!this._itemizedLegendView()._hasTittle())
            {
                //在没有缩放的状态下，图例无标题时将标题放在最右侧，防止出现两行图例
                titlePos=Position.right;
            }
            // Labels count as above or below only outside horizontal orientation and with a top or
            // bottom label position.
            bool labelAboveOrBelow=this._orientation()!=_CoordinateSystemOrientation.horizontal
                                        &&(this._itemizedLegendView()._labelPosition()==Position.top
                                                    ||this._itemizedLegendView()._labelPosition()==Position.bottom);

            columns=new _LegendItemLayoutColumns(labelAboveOrBelow,titlePos);
            _LegendItemLayoutColumn col=new _LegendItemLayoutColumn(columns);
            columns.push(col);
            foreach(ILegendItemView view in items)
            {
                ISize itemSize=view.itemSize;
                if(!labelAboveOrBelow)
                {
                    // With labels beside the symbol, the symbol width is taken out of the item
                    // width, e.g. an 80x20 item with a 12-wide symbol becomes a 68x20 rect.
                    itemSize=DrawingFactory.buildSize(view.itemSize.width-view.symbolSize.width,view.itemSize.height);
                }
                _LegendItemLayoutRect rect=new _LegendItemLayoutRect(itemSize,view);
                col.push(rect);
            }
            return columns;
        }

        /// <summary>
        /// Mirror of the column builder: every item goes into one row.
        /// </summary>
        private _LegendItemLayoutRows _buildLegendItemLayoutRows(List<ILegendItemView> items)
        {
            _LegendItemLayoutRows rows;
            Position titlePos=this._itemizedLegendView()._titlePosition();
            if(!this._itemizedLegendView()._hasTittle())
            {
                //在没有缩放的状态下，图例无标题时将标题放在最右侧，防止出现两行图例
                titlePos=Position.right;
            }

            bool labelBeside=this._orientation()==_CoordinateSystemOrientation.horizontal
                                     &&(this._itemizedLegendView()._labelPosition()==Position.right
                                               ||this._itemizedLegendView()._labelPosition()==Position.left);

            rows=new _LegendItemLayoutRows(labelBeside,titlePos);
            _LegendItemLayoutRow row=new _LegendItemLayoutRow(rows);
            rows.push(row);
            foreach(ILegendItemView view in items)
            {
                ISize itemSize=view.itemSize;
                if(!labelBeside)
                {
                    // With labels not beside the symbol, the symbol height is removed instead,
                    // e.g. a 60x30 item with a 10-high symbol becomes 60x20.
                    itemSize=DrawingFactory.buildSize(view.itemSize.width,view.itemSize.height-view.symbolSize.height);
                }
                _LegendItemLayoutRect rect=new _LegendItemLayoutRect(itemSize,view);
                row.push(rect);
            }
            return rows;
        }

        /// <summary>
        /// Needs _measure to have built the layout first. Returns the space given back by
        /// rearranging, or null when there is none or no branch applies.
        /// </summary>
        public override ISize _enlarge(){
            if(!this._itemizedLegendView()._wrapping())
            {
                return base._enlarge();
            }
            if(this._itemizedLegendView()._isVertical())
            {
                if(this._orientation()==_CoordinateSystemOrientation.horizontal)
                {
                    // A vertical legend has no column layout in horizontal orientation, so there
                    // is nothing to rearrange.
                    return null;
                }
                double tmpsize=this._legendItemColumns.height;
                // Snapshot taken before enlarge() changes the list, so _restore can undo it.
                this._layoutContext.cols=this._legendItemColumns.copy(this._legendItemColumns.list);
                double oldWidth=this._legendItemColumns.width;
                this._legendItemColumns.enlarge();
                double extendedHeight=tmpsize-this._legendItemColumns.height;
                // The block cannot shrink below a title placed at its side, so the saving is
                // measured against the title height, e.g. old height 100, new 40, title 60 gives
                // 40 rather than 60.
                if(this._legendItemColumns.height<this._itemizedLegendView().titleSize.height
                   &&(this._itemizedLegendView()._titlePosition()==Position.left
                            ||this._itemizedLegendView()._titlePosition()==Position.right))
                {
                    extendedHeight=tmpsize-this._itemizedLegendView().titleSize.height;
                }
                // The legend widens by exactly what the columns gained.
                this._itemizedLegendView().size.width+=this._legendItemColumns.width-oldWidth;
                if(extendedHeight>0)
                {
                    return DrawingFactory.buildSize(this._itemizedLegendView().size.width,extendedHeight);
                }
                return null;
            }
            else
            {
                // Row rearrangement only happens in horizontal orientation; the saving is in width
                // and the legend grows in height.
                if(this._orientation()==_CoordinateSystemOrientation.horizontal)
                {
                    double tmpsize=this._legendItemRows.height;
                    this._layoutContext.rows=this._legendItemRows.copy(this._legendItemRows.list);
                    double oldWidth=this._legendItemRows.width;
                    this._legendItemRows.enlarge();
                    double extendedWidth=oldWidth-this._legendItemRows.width;
                    if(this._legendItemRows.width<this._itemizedLegendView().titleSize.width
                       &&(this._itemizedLegendView()._titlePosition()==Position.top
                                ||this._itemizedLegendView()._titlePosition()==Position.bottom))
                    {
                        // e.g. old width 300, new 150 and a 200-wide title above or below gives a
                        // saving of 100, not 150.
                        extendedWidth=oldWidth-this._itemizedLegendView().titleSize.width;
                    }
                    this._itemizedLegendView().size.height+=this._legendItemRows.height-tmpsize;
                    if(extendedWidth>0)
                    {
                        return DrawingFactory.buildSize(extendedWidth,this._itemizedLegendView().size.height);
                    }
                    return null;
                }
                // A horizontal legend in a non-horizontal orientation has no rows to rearrange.
                return null;
            }
        }

        /// <summary>
        /// Undoes _enlarge by putting the snapshot back, letting the layout recompute itself and
        /// shifting the legend size by the difference. The snapshot is not cleared, so a second
        /// call reapplies the same list.
        /// </summary>
        public override void _restore()
        {
            if(this._itemizedLegendView()._isVertical())
            {
                if(this._orientation()!=_CoordinateSystemOrientation.horizontal)
                {
                    if(this._layoutContext.cols!=null)
                    {
                        double oldWidth=this._legendItemColumns.width;
                        this._legendItemColumns.list=this._layoutContext.cols;
                        this._legendItemColumns.onColumChange();
                        this._itemizedLegendView().size.width+=this._legendItemColumns.width-oldWidth;
                    }
                }
            }
            else if(this._orientation()==_CoordinateSystemOrientation.horizontal)
            {
                if(this._layoutContext.rows!=null)
                {
                    double oldHeight=this._legendItemRows.height;
                    this._legendItemRows.list=this._layoutContext.rows;
                    this._legendItemRows.onRowChange();
                    this._itemizedLegendView().size.height+=this._legendItemRows.height-oldHeight;
                }
            }

        }

        /// <summary>
        /// Uses the same orientation choice as _measure and relies on it having built the layout.
        /// </summary>
        public override ISize calcInnerContentSize(){
            if(this._orientation()==_CoordinateSystemOrientation.horizontal)
            {
                return DrawingFactory.buildSize(this._legendItemRows.width,this._legendItemRows.height);
            }
            else
            {
                return DrawingFactory.buildSize(this._legendItemColumns.width,this._legendItemColumns.height);
            }
        }

        /// <summary>
        /// Measures the visible items, keeps them as the laid-out list and returns the size of the
        /// cached row or column block.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render,ISize suggestedSize){
            double? groupMaxWidth=null;

            // For a vertical legend the text width limit is the configured maximum group width
            // capped by the suggested width, or else the fixed group width, or else none.
            if(this._itemizedLegendView()._isVertical())
            {
                double? legendGroupWidth=this._itemizedLegendView()._legendListView()._groupWidth();
                double? legendGroupMaxWidth=this._itemizedLegendView()._legendListView()._groupMaxWidth();
                if(legendGroupMaxWidth.HasValue)
                {
                    groupMaxWidth=GrapeCity.DataVisualization.TypeScript.Math.min(new double?[]{legendGroupMaxWidth,suggestedSize.width});
                }
                else if(legendGroupWidth.HasValue)
                {
                    groupMaxWidth=legendGroupWidth;
                }
            }

            ISize measureRect=DrawingFactory.buildSize(0,0);

            List<ILegendItemView> visibleLegendItemViews=new List<ILegendItemView>();
            foreach(ILegendItemView legendItemView in this._legendItemViews())
            {
                if(!legendItemView._isVisible())
                {
                    continue;
                }

                visibleLegendItemViews.Add(legendItemView);

                // Items without text overflow are measured against a fixed 30x30 size; the rest
                // get the suggested size with its width replaced by the group limit or the plot
                // area width.
                ISize maxEllipsisSize=DrawingFactory.buildSize(30,30);
                if(legendItemView._textOverflow()!=_TextOverflow.none)
                {
                    maxEllipsisSize=suggestedSize.clone();
                    maxEllipsisSize.width=groupMaxWidth.HasValue?groupMaxWidth.Value:this._itemizedLegendView()._getPlotAreaView()._getRectangle().width;
                    maxEllipsisSize=this._itemizedLegendView()._calculateMeasureSize(render,maxEllipsisSize,legendItemView._textOverflow());
                }

                legendItemView._measure(render,maxEllipsisSize);
            }

            this._layoutedItemViews=visibleLegendItemViews;

            if(this._orientation()==_CoordinateSystemOrientation.horizontal)
            {
                // The cached layout, including any rearrangement made by _enlarge, is reused until
                // _init clears it.
                if(this._legendItemRows==null)
                {
                    this._legendItemRows=this._buildLegendItemLayoutRows(visibleLegendItemViews);
                }

                measureRect.width=this._legendItemRows.width;
                measureRect.height=this._legendItemRows.height;

                return new _RectangleViewMetricsResult(measureRect);
            }
            else
            {
                if(this._legendItemColumns==null)
                {
                    this._legendItemColumns=this._buildLegendItemLayoutColumns(visibleLegendItemViews);
                }

                measureRect.width=this._legendItemColumns.width;
                measureRect.height=this._legendItemColumns.height;

                return new _RectangleViewMetricsResult(measureRect);
            }

        }


        /// <summary>
        /// Rows are stacked downward and items go left to right inside each row; columns are placed
        /// left to right and items go downward inside each.
        /// </summary>
        protected override void _layoutInnerContent(IRender render,IRectangle rectangle,IRenderContext context){

            base._layoutInnerContent(render,rectangle,context);

            double left=rectangle.left;
            double top=rectangle.top;

            if(this._orientation()==_CoordinateSystemOrientation.horizontal)
            {
                if(this._legendItemRows!=null)
                {
                    foreach(_LegendItemLayoutRow legendRowLayout in this._legendItemRows.list)
                    {
                        // Each item in the row is told the row's tallest symbol height so their
                        // symbols line up.
                        context._legendSymbolSize=DrawingFactory.buildSize(0,legendRowLayout.maxSymbolHeight);
                        double tempLeft=left;
                        foreach(_LegendItemLayoutRect legendItemRect in legendRowLayout.items)
                        {
                            IMargin margin=legendRowLayout.margin(legendItemRect);

                            legendItemRect.view._layout(
                                render,
                                DrawingFactory.buildRectangle(tempLeft+margin.left,top+margin.top,legendItemRect.width,legendRowLayout._height()-margin.top-margin.bottom),
                                context
                            );
                            // e.g. left 10, width 50 and margins 4 and 4: this item starts at 14
                            // and the next at 68.
                            tempLeft+=legendItemRect.width+margin.left+margin.right;
                        }
                        top+=legendRowLayout._height();
                    }
                }
            }
            else
            {
                if(this._legendItemColumns!=null)
                {
                    foreach(_LegendItemLayoutColumn legendColumnLayout in this._legendItemColumns.list)
                    {
                        // Each item in the column is told the column's widest symbol width.
                        context._legendSymbolSize=DrawingFactory.buildSize(legendColumnLayout.maxSymbolWidth,0);
                        double tempTop=top;
                        foreach(_LegendItemLayoutRect legendItemRect in legendColumnLayout.items)
                        {
                            IMargin margin=legendColumnLayout.margin(legendItemRect);

                            legendItemRect.view._layout(
                                render,
                                DrawingFactory.buildRectangle(left+margin.left,tempTop+margin.top,legendColumnLayout._width()-margin.left-margin.right,legendItemRect.height),
                                context
                            );
                            tempTop+=legendItemRect.height+margin.top+margin.bottom;
                        }
                        left+=legendColumnLayout._width();
                    }
                }
            }
            // Cleared so views laid out after this legend do not pick up its symbol size.
            context._legendSymbolSize=null;
        }
    }
}
