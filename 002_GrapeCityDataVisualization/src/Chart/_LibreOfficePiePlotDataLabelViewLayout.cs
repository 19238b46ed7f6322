/*
 * Lays out pie data labels. Labels are ordered by slice size and given smart positions. Those
 * placed in the wra position are then ordered by start angle, grouped into runs of overlapping
 * neighbours, and nudged along the tangent of their slice until they stop overlapping or would
 * leave the plot rectangle. The walks treat the label list as a ring through getNext and
 * getPrevious, and the do-while in adjustGroups ends only by coming back round. adjustGroups
 * snapshots every rectangle before moving any, so restoreRectangles can roll back when a strict
 * pass hits the plot edge. Leader lines are then set and each visible label receives its final
 * angle, location and layout box.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LibreOfficePiePlotDataLabelViewLayout<TPlotView>:_RadialCartesianPlotDataLabelViewListLayoutPolicy<TPlotView>
        where TPlotView: class, IBarCartesianPlotView
    {
        public _LibreOfficePiePlotDataLabelViewLayout(TPlotView plotView)
            :base(plotView)
        {
            this.plotRectangle = plotView._rectangle();
        }

        /// <summary>
        /// Captured once at construction, this rectangle supplies both the pie center for radial
        /// directions and the bounds that no moved label may cross.
        /// </summary>
        private readonly IRectangle plotRectangle;

        public override void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            double centerX, centerY;
            // Subtracting a from b sorts by sweep angle in descending order, so larger slices have
            // their smart positions set before smaller ones.
            labels=ArrayExtension.sort(labels, (a, b)=>
            {
                var labela = (a as IDataPointLabelView);
                var labelb = (b as IDataPointLabelView);
                var adata = labela._getPointView() as IBarRadialCartesianPointView;
                var bdata = labelb._getPointView() as IBarRadialCartesianPointView;
                return bdata._getSweepAngle()-adata._getSweepAngle();
            });
            var visibleLabels = new List<_RadialBarDataLabelViewEx>();
            foreach(var label in labels)
            {
                var labelView = this.createLabelViewEx(label);
                if(labelView!=null)
                {
                    visibleLabels.push(labelView);
                    // The list passed in already holds this label and the ones placed before it,
                    // but never later ones.
                    labelView._setSmartLabelPosition(render, visibleLabels);
                }
            }
            // Only wra labels take part in overlap resolution. Sorting them by start angle puts
            // neighbouring slices next to each other, which groupLabels and the ring walks rely
            // on.
            var elistEx = ArrayExtension.sort(ArrayExtension.filter(visibleLabels, a=>a._getLabelPosition()==_RadialBarLabelPosition.wra), (a, b)=>
            {
                var adata = a._dataLabelView()._getPointView() as IBarRadialCartesianPointView;
                var bdata = b._dataLabelView()._getPointView() as IBarRadialCartesianPointView;
                return adata._getStartAngle()-bdata._getStartAngle();
            });
            // Adjustment, leader lines and layout run only when the plot diagonal is longer than
            // one unit. Otherwise no label is laid out here.
            if(Math.abs(Math.sqrt(Math.pow(this.plotRectangle.width,2)+Math.pow(this.plotRectangle.height,2)))>1)
            {
                var groups = this.groupLabels(elistEx);
                // adjustGroups returns true whenever there are at least two labels, so this loop
                // runs it 31 times (type 30 down to 0). With fewer than two labels it runs once
                // and returns false.
                var type = 30;
                while(this.adjustGroups(this.plotRectangle, groups, elistEx)&&type>0)
                {
                    type--;
                }
                foreach(var label in elistEx)
                {
                    // The line end is moved onto the box edge facing the start point. Example: a
                    // box spanning x 40..60 centered at (50,20) with start point (30,25) gets
                    // centerX 40, so the end is (40,20). Only the first matching side is used, and
                    // a start point inside the box leaves the end at the center.
                    centerX=label._getRotatedRectangle().center.x;
                    centerY=label._getRotatedRectangle().center.y;
                    if(label._startPoint.x<=label._getRotatedRectangle().getBoundRectangle().left)
                    {
                        centerX=label._getRotatedRectangle().getBoundRectangle().left;
                    }
                    else if(label._startPoint.x>=label._getRotatedRectangle().getBoundRectangle().right)
                    {
                        centerX=label._getRotatedRectangle().getBoundRectangle().right;
                    }
                    else if(label._startPoint.y<=label._getRotatedRectangle().getBoundRectangle().top)
                    {
                        centerY=label._getRotatedRectangle().getBoundRectangle().top;
                    }
                    else if(label._startPoint.y>=label._getRotatedRectangle().getBoundRectangle().bottom)
                    {
                        centerY=label._getRotatedRectangle().getBoundRectangle().bottom;
                    }
                    var finalPoint = DrawingFactory.buildPoint(centerX, centerY);
                    // No leader line is set when the end is still the box center, which happens
                    // when the start point lies inside the bounds.
                    if(!label._getRotatedRectangle().center.equalsWith(finalPoint))
                    {
                        label.linePoints=new List<IPoint>{label._startPoint, finalPoint};
                    }
                }
                // All visible labels are laid out here, not only the wra labels adjusted above.
                this.layoutLabels(render, visibleLabels, context);
            }
        }

        /// <summary>
        /// Serves as the origin of the radial direction computed in moveLabel.
        /// </summary>
        private IPoint getCenter()
        {
            return this.plotRectangle.center;
        }

        /// <summary>
        /// Splits the angle-ordered labels into runs in which each label intersects its successor,
        /// closing a run at a label that misses the next one. Labels still open at the end wrap
        /// round to the start, so they are put in front of the first group. Example: A meets B, B
        /// misses C, C meets D, D meets A gives the single group [C,D,A,B]. If every pair meets,
        /// the whole list is one group. One label gives one group and an empty list gives none.
        /// </summary>
        private List<_RadialBarDataLabelViewExGroup> groupLabels(List<_RadialBarDataLabelViewEx> list)
        {
            var result = new List<_RadialBarDataLabelViewExGroup>();
            var temp = new List<_RadialBarDataLabelViewEx>();
            var elength = list.Count;
            if(elength>1)
            {
                for(var i = 0;i<elength;i++)
                {
                    var currentLabel = ArrayExtension.get(list, i);
                    temp.push(currentLabel);
                    if(!_ShapeUtil._whetherIntersect(currentLabel._getRotatedRectangle(), currentLabel.getNext(list)._getRotatedRectangle()))
                    {
                        result.push(new _RadialBarDataLabelViewExGroup(temp));
                        temp=new List<_RadialBarDataLabelViewEx>();
                    }
                }
                if(temp.Count>0)
                {
                    if(result.Count>0)
                    {
                        temp=ArrayExtension.concat(temp, ArrayExtension.get(result, 0).items());
                        ArrayExtension.set(result, 0, new _RadialBarDataLabelViewExGroup(temp));
                    }
                    else
                    {
                        return new List<_RadialBarDataLabelViewExGroup>{new _RadialBarDataLabelViewExGroup(list)};
                    }
                }
            }
            else if(elength>0)
            {
                result.push(new _RadialBarDataLabelViewExGroup(list));
            }
            return result;
        }

        /// <summary>
        /// One pass of overlap resolution, first inside each group and then between neighbouring
        /// groups. It returns false without touching anything when there are fewer than two labels,
        /// otherwise true.
        /// </summary>
        private bool adjustGroups(IRectangle chart, List<_RadialBarDataLabelViewExGroup> groups, List<_RadialBarDataLabelViewEx> labelViews)
        {
            if(labelViews.Count<2)
            {
                return false;
            }
            var lastLabelView = ArrayExtension.get(labelViews, labelViews.Count-1);
            {
                var label = lastLabelView;
                // Each rectangle is snapshotted before any move. Because of this, a failed strict
                // range restores every move made so far in this pass, not only its own.
                do
                {
                    label._setPreviousRotatedRectangle(label._getRotatedRectangle().clone() as _RectangleShape);
                    label=label.getNext(labelViews);
                }
                while(label!=lastLabelView);
            }
            foreach(var group in groups)
            {
                var before = ArrayExtension.get(group.items(), 0);
                // Counts the group's labels from first to last, starting at 1, so a five-label
                // group gives 5.
                var sweepAngle = 1;
                var firstIndexInCheckGroup = ArrayExtension.get(group.items(), group.items().Count-1);
                var endIndexInCheckGroup = before;
                {
                    var label = before;
                    while(label!=firstIndexInCheckGroup)
                    {
                        sweepAngle+=1;
                        label=label.getNext(labelViews);
                    }
                }
                // This is the group size divided by 24 and rounded up: 5 gives 1, 48 gives 2 and
                // 50 gives 3. Above 1, the pivot passed on as endIndexInCheckGroup sits that value
                // minus one steps past the group's first label, for example two steps for 50.
                var rotateSweepAngle = Math.floor(sweepAngle/24);
                var evenGroup = sweepAngle%24==0;
                if(!evenGroup)
                {
                    rotateSweepAngle+=1;
                }
                if(rotateSweepAngle>1)
                {
                    var temp = before;
                    while((rotateSweepAngle-=1)>0)
                    {
                        temp=temp.getNext(labelViews);
                    }
                    endIndexInCheckGroup=temp;
                }
                // The strict try restores the snapshot and stops at the first move the plot edge
                // blocks. If it fails, the retry with isLeft true skips blocked moves and carries
                // on.
                if(!this.adjustLabelRange(before, firstIndexInCheckGroup, endIndexInCheckGroup, !evenGroup, false, chart, labelViews))
                {
                    this.adjustLabelRange(before, firstIndexInCheckGroup, endIndexInCheckGroup, !evenGroup, true, chart, labelViews);
                }
            }
            foreach(var group in groups)
            {
                var thisGroup = group;
                var nextGroup = group.getNext(groups);
                // With the pivot at this group's last label, only the forward pass runs. It pushes
                // labels after the pivot, up to the next group's last, forward along the tangent.
                if(thisGroup._isOverlapWith(nextGroup, true))
                {
                    var firstIndexInCheckGroup = ArrayExtension.get(thisGroup.items(), thisGroup.items().Count-1);
                    var check = this.adjustLabelRange(firstIndexInCheckGroup, ArrayExtension.get(nextGroup.items(), nextGroup.items().Count-1), ArrayExtension.get(thisGroup.items(), thisGroup.items().Count-1), true, false, chart, labelViews);
                    if(!check)
                    {
                        this.adjustLabelRange(firstIndexInCheckGroup, ArrayExtension.get(nextGroup.items(), nextGroup.items().Count-1), ArrayExtension.get(thisGroup.items(), thisGroup.items().Count-1), true, true, chart, labelViews);
                    }
                }
                var preGroup = thisGroup.getPrevious(groups);
                // With the pivot at this group's first label, only the backward pass runs. It
                // pushes the labels from just before this group back to the previous group's
                // first, backward along the tangent.
                if(thisGroup._isOverlapWith(preGroup, false))
                {
                    var firstIndexInCheckGroup = ArrayExtension.get(preGroup.items(), 0);
                    var check = this.adjustLabelRange(firstIndexInCheckGroup, ArrayExtension.get(thisGroup.items(), 0), ArrayExtension.get(thisGroup.items(), 0), true, false, chart, labelViews);
                    if(!check)
                    {
                        this.adjustLabelRange(firstIndexInCheckGroup, ArrayExtension.get(thisGroup.items(), 0), ArrayExtension.get(thisGroup.items(), 0), true, true, chart, labelViews);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Moves labels on either side of a pivot, which is the parameter named
        /// firstIndexInCheckGroup. Example: in a 48-label group whose first labels are A, B, C, D
        /// and whose pivot is B, chang is false. The forward pass moves C onward, each away from
        /// all labels between the pivot and itself, with C taking 1/24 steps. The backward pass
        /// then moves B away from D and C, and A away from D, C and B. With isLeft false, any
        /// blocked move restores the snapshot and returns false.
        /// </summary>
        private bool adjustLabelRange(_RadialBarDataLabelViewEx before, _RadialBarDataLabelViewEx endIndexInCheckGroup, _RadialBarDataLabelViewEx firstIndexInCheckGroup, bool chang, bool isLeft, IRectangle chart, List<_RadialBarDataLabelViewEx> labelViews)
        {
            _RadialBarDataLabelViewEx label;
            var last = (chang?firstIndexInCheckGroup.getPrevious(labelViews):firstIndexInCheckGroup);
            var start = firstIndexInCheckGroup.getNext(labelViews);
            {
                var temp = start;
                // The forward pass runs while temp's predecessor is not the end label. It is
                // skipped when the pivot is the end label.
                while(temp.getPrevious(labelViews)!=endIndexInCheckGroup)
                {
                    {
                        var currentIndexInFrontGroup = start.getPrevious(labelViews);
                        while(currentIndexInFrontGroup!=temp)
                        {
                            if(!this.moveLabel(temp, currentIndexInFrontGroup, chart, !chang&&temp==start, true))
                            {
                                if(!isLeft)
                                {
                                    this.restoreRectangles(labelViews);
                                    return false;
                                }
                            }
                            currentIndexInFrontGroup=currentIndexInFrontGroup.getNext(labelViews);
                        }
                    }
                    temp=temp.getNext(labelViews);
                }
            }
            label = last;
            // The backward pass walks from last back to before, inclusive. It is skipped when the
            // pivot is before and chang is true, since last's successor is then before.
            while(label.getNext(labelViews) != before)
            {
                {
                    var currentIndexInFrontGroup = start.getNext(labelViews);
                    while(currentIndexInFrontGroup!=label)
                    {
                        if(!this.moveLabel(label, currentIndexInFrontGroup, chart, false, false))
                        {
                            if(!isLeft)
                            {
                                this.restoreRectangles(labelViews);
                                return false;
                            }
                        }
                        currentIndexInFrontGroup=currentIndexInFrontGroup.getPrevious(labelViews);
                    }
                }
                label=label.getPrevious(labelViews);
            }
            return true;
        }

        /// <summary>
        /// Pushes barLabel along the tangent at its start point so it clears label. Returns true
        /// when they do not overlap or the move fits inside the chart. Returns false, leaving
        /// barLabel unmoved, if the moved box would cross any chart edge.
        /// </summary>
        private bool moveLabel(_RadialBarDataLabelViewEx barLabel, _RadialBarDataLabelViewEx label, IRectangle chart, bool inFrontGroup, bool toRight)
        {
            var epsilonX = chart.width/30;
            var epsilonY = chart.height/30;
            if(!this.isOverlapped(barLabel, label))
            {
                return true;
            }
            var barBounds = barLabel._getRotatedRectangle();
            {
                var currentRectangle = label._getRotatedRectangle();
                var commonRectangle = _RectangleUtility._intersectionOfRectangle(barBounds.getBoundRectangle(), currentRectangle.getBoundRectangle());
                var startPoint = barLabel._startPoint;
                var center = this.getCenter();
                // This is the unit radial vector from the pie center to the start point. Its
                // rotation (-vy, vx) is the tangent along which labels slide.
                var vx = startPoint.x-center.x;
                var vy = startPoint.y-center.y;
                var mod = Math.sqrt(Math.pow(vx, 2)+Math.pow(vy, 2));
                vx/=mod;
                vy/=mod;
                var dx = -vy;
                var dy = vx;
                // The step is the overlap on the axis the tangent leans toward plus one thirtieth
                // of the chart on that axis. Example: center (100,100) and start (100,0) give
                // v=(0,-1) and d=(1,0), and an overlap width of 8 in a 300-wide chart gives m=18,
                // a move of 18 along x.
                var vc = Math.abs(dx)>Math.abs(dy);
                var m = vc?commonRectangle.width:commonRectangle.height;
                m+=vc?epsilonX:epsilonY;
                if(inFrontGroup)
                {
                    // This reduced step of one twenty-fourth is used only for the pivot's
                    // immediate successor when chang is false.
                    m/=24;
                }
                if(!toRight)
                {
                    // Backward moves go the opposite way.
                    m=-m;
                }
                var newRect = barLabel._getRotatedRectangle();
                // The move is tested on a clone first, so a rejected move leaves the label's
                // rectangle as it was.
                var chang = newRect.clone() as _RectangleShape;
                chang._translate(m*dx, m*dy);
                var newBounds = chang.getBoundRectangle();
                if(newBounds.bottom>chart.bottom)
                {
                    return false;
                }
                else if(newBounds.right>chart.right)
                {
                    return false;
                }
                else if(newBounds.top<chart.top)
                {
                    return false;
                }
                else if(newBounds.left<chart.left)
                {
                    return false;
                }
                newRect._translate(m*dx, m*dy);
                return true;
            }
        }

        /// <summary>
        /// Resets every label to the snapshot taken at the start of the current adjustGroups pass.
        /// </summary>
        private void restoreRectangles(List<_RadialBarDataLabelViewEx> labels)
        {
            foreach(var label in labels)
            {
                label._setRotatedRectangle(label._getPreviousRotatedRectangle());
            }
        }

        private bool isOverlapped(_RadialBarDataLabelViewEx a, _RadialBarDataLabelViewEx b)
        {
            // Returns false when either label is null.
            if(a!=null&&b!=null)
            {
                return _ShapeUtil._whetherIntersect(a._getRotatedRectangle(), b._getRotatedRectangle());
            }
            return false;
        }

        /// <summary>
        /// Returns null for labels whose point is hidden, and the caller leaves those out of
        /// layout.
        /// </summary>
        private _RadialBarDataLabelViewEx createLabelViewEx(IDataLabelView label)
        {
            var dataPointLabelView = label as IDataPointLabelView;
            if(!dataPointLabelView._getPointView()._isVisible())
            {
                return null;
            }
            return new _RadialBarDataLabelViewEx(label as IBarRadialCartesianPointDataLabelView);
        }

        /// <summary>
        /// Passes on each label's final rotation, center and leader line. The layout box has the
        /// unrotated size and is centered on the rotated rectangle's center.
        /// </summary>
        private void layoutLabels(IRender render, List<_RadialBarDataLabelViewEx> visibleLabels, IRenderContext context)
        {
            foreach(var label in visibleLabels)
            {
                var rotatedRectangle = label._getRotatedRectangle();
                label._dataLabelView()._setTextAngle(new Nullable<double>(rotatedRectangle.angle));
                label._dataLabelView()._setTextLocation(rotatedRectangle.center);
                label._dataLabelView().linePoints=label.linePoints;
                var rectangle = DrawingFactory.buildRectangle(rotatedRectangle.center.x-rotatedRectangle.size.width/2, rotatedRectangle.center.y-rotatedRectangle.size.height/2, rotatedRectangle.size.width, rotatedRectangle.size.height);
                label._dataLabelView()._layout(render, rectangle, context);
            }
        }
    }
}
