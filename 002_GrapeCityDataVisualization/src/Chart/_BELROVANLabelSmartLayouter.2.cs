/*
 * Places data labels for a plot with a frame-by-frame force layout, then decides which labels to
 * hide. _init wraps the label frames in packs and records their starting positions and the visible
 * point shapes. _layout starts the movement loop when the plot rectangle is new, hides some
 * labels, updates every pack and calls the draw callback. A label is hidden when it is invisible,
 * leaves the inner plot area or, on the pass after a finished loop, covers an axis label. _loop
 * calls _step repeatedly, which pushes movable labels away from overlapping labels and points and
 * pulls them back toward their origins. When stepping ends, connecting lines are switched on for
 * moved labels and a one-shot flag makes the next _layout check axis labels.
 */
using ds = dp;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _BELROVANLabelSmartLayouter : IGCESLineSmartLayouter, IIFrameCallBack
    {
        private readonly IPlotView plotView;
        /// <summary>
        /// Built in _init, one pack per label frame in the same order; _step moves them and _layout
        /// sets their hidden flag.
        /// </summary>
        private List<SmartLabelPack> labelPacks;
        /// <summary>
        /// Starting position of each pack, index-aligned with labelPacks; _step uses it as the
        /// pull-back target and updateConnectingLines compares against it.
        /// </summary>
        private List<IPoint> originalPositions;
        private readonly IGCESDataLabelOption option;
        private IRectangle plotAreaRect;
        /// <summary>
        /// Plot rectangle seen by the last _layout; null after _init, so the first _layout always
        /// enters the start block, and a changed rectangle enters it again.
        /// </summary>
        private IRectangle lastRectangle;
        /// <summary>
        /// Visible data point shapes gathered once in _init; labels are pushed off these while
        /// stepping.
        /// </summary>
        private List<IShape> pointShapes = new List<IShape>();
        /// <summary>
        /// Step counter reset in _init; _step ends the layout once it reaches _maxFrames.
        /// </summary>
        private double time;
        /// <summary>
        /// True while a loop is running or waiting on an animation frame, so _layout does not start
        /// a second one.
        /// </summary>
        private bool loopStarted;
        /// <summary>
        /// One-shot flag set when a loop finishes; the next _layout consumes it, and that is the
        /// only pass that tests labels against axis labels.
        /// </summary>
        private bool checkAxisLabels;
        /// <summary>
        /// Set at the first _layout after _init and cleared only by _init.
        /// </summary>
        private double? startTime;
        private readonly double factor;

        public _BELROVANLabelSmartLayouter(IPlotView plotView, IGCESDataLabelOption option)
        {
            this.time = ds.d(0);
            this.loopStarted = false;
            this.checkAxisLabels = false;
            this.option = option;
            this.plotView = plotView;
            this.factor = ds.d(58);
        }

        public void _init(List<_BELROVANDataLabelFrame> labels, IRenderContext context)
        {
            // Must run before _layout, which iterates labelPacks without a null check.
            this.labelPacks = TypeScript.ArrayExtension.map<SmartLabelPack, _BELROVANDataLabelFrame>(
                 labels,
                 (Func<_BELROVANDataLabelFrame, SmartLabelPack>)(
                     a => new SmartLabelPack(a)
                 )
            );

            // Taken from the packs as they stand at _init, before any step has moved them.
            this.originalPositions = TypeScript.ArrayExtension.map<IPoint, SmartLabelPack>(
                this.labelPacks, 
                (Func<SmartLabelPack, IPoint>)(
                    a => a.position()
                )
            );

            this.startTime = new double?();
            this.time = ds.d(0);

            this.checkAxisLabels = false;

            this.pointShapes = this.getPointShapes(this.plotView);

            this.lastRectangle = (IRectangle)null;

            // Bounds used by _layout; a label whose box crosses any edge of it is hidden.
            this.plotAreaRect = context._innerPlotAreaRect;
        }
        /// <summary>
        /// This function process over the plot area, Layouts the data Labels and hide the intersected Labels.
        /// </summary>
        public void _layout(
          ICallback draw,
          IRenderContext context)
        {
            // Only the first call after _init or a call with a new plot rectangle can start a
            // loop; repeated calls with the same rectangle just recompute visibility and draw.
            if (this.lastRectangle == null || !this.lastRectangle.equalsWith(this.plotView._rectangle()))
            {
                if (!this.startTime.HasValue)
                    this.startTime = new double?((double)Date.now());
                this.lastRectangle = this.plotView._rectangle();
                if (!this.loopStarted)
                {
                    this.loopStarted = true;
                    IDvView dvView = this.plotView._getLayoutView()._getPlotAreaView()._getDvView();
                    IControl control = _DvViewUtility._control(dvView);
                    IRequestAnimationFrame requestAnimationFrame = di._getAnimationFramesCaller(dvView);
                    // Without a frame scheduler or control, the whole loop runs synchronously
                    // inside this call.
                    if (requestAnimationFrame == null || control == null)
                        this._loop();
                    else
                        requestAnimationFrame.requestAnimationFrame((IIFrameCallBack)this, control);
                }
            }

            // flag is true only on the one pass that follows a finished loop.
            bool flag = false;
            if (this.checkAxisLabels)
            {
                this.checkAxisLabels = false;
                flag = true;
            }

            IRectangle rectangle1 = this.plotAreaRect;
            foreach (SmartLabelPack smartLabelPack in this.labelPacks)
            {
                // hidden is recomputed from scratch on each pass; visible packs with no shape stay
                // shown.
                smartLabelPack.hidden = false;
                if (!smartLabelPack.visible)
                {
                    smartLabelPack.hidden = true;
                }
                else
                {
                    _RectangleShape _RectangleShape = smartLabelPack.shape();
                    if (_RectangleShape != null)
                    {
                        bool flag1 = smartLabelPack.hidden;
                        IRectangle box = smartLabelPack.box();
                        // Any edge outside the plot area hides the label, e.g. a box with top -2
                        // against a plot top of 0.
                        if (box.top < rectangle1.top || box.bottom > rectangle1.bottom || box.left < rectangle1.left || box.right > rectangle1.right)
                        {
                            flag1 = true;
                        }
                        else if (flag)
                        {
                            // The axis label rectangles are collected again for each label that is
                            // checked.
                            foreach (_RectangleShape _RectangleShape1 in this.getAxisLabelRectangles((IPlotView)this.plotView))
                            {
                                if (_ShapeUtil._whetherIntersect((IShape)_RectangleShape1, (IShape)_RectangleShape))
                                {
                                    flag1 = true;
                                    break;
                                }
                            }
                        }
                        smartLabelPack.hidden = flag1;
                    }
                }
            }

            // Every pack is updated, hidden or not, before draw runs.
            foreach (SmartLabelPack smartLabelPack in this.labelPacks)
                smartLabelPack.update();

            draw.Invoke();
        }
        /// <summary>
        /// This function returns a list of rectangle shape from all the axis labels.
        /// </summary>
        /// <param name="plotView">Plot view</param>
        private List<_RectangleShape> getAxisLabelRectangles(IPlotView plotView)
        {
            ICoordinateSystemView systemView = plotView._coordinateSystemView();
            List<_RectangleShape> _RectangleShapeList = new List<_RectangleShape>();
            // Coordinate systems without axis traversal yield an empty list, so no label is hidden
            // for axis overlap.
            if (systemView is IWithAxisViewTraversal)
            {
                ((IWithAxisViewTraversal)systemView)._traverseAxisView<ITraverseContext>
                (
                    callback: new ITraverseCallbackWithContext<IAxisView, ITraverseContext>((axisView, args) => 
                    {
                        // Hidden axes and axes in the None position are skipped.
                        // Only visible axes with other label positions are collected.
                        if (!axisView._isVisible() || axisView._position() == AxisPosition.None)
                            return;
                        (axisView as IWithLabelViewTraversal)._traverseLabelView<ITraverseContext>(
                            callback: new ITraverseCallbackWithContext<ILabelView, ITraverseContext>((labelView, traverseData) => 
                            {
                                if (!labelView._isVisible() || !(labelView is IAxisLabelView))
                                    return;

                                _RectangleShapeList.push((_RectangleShape)(labelView as IAxisLabelView)._getRotatedRectangle());
                            }), 
                            context: null);
                    }),
                    context: (ITraverseContext)null
                );
            }
            return _RectangleShapeList;
        }

        private void requestAxisLabelCheck()
        {
            this.checkAxisLabels = true;
        }

        private bool isDone()
        {
            return false;
        }

        /// <summary>
        /// Update the connecting line visibility of the data label frames
        /// </summary>
        /// <param name="packs"></param>
        private void updateConnectingLines(List<SmartLabelPack> packs)
        {
            // Lines are managed here only for the Auto type; other types keep whatever the label
            // already has.
            if (this.option.connectingLineType != GrapeCity.DataVisualization.Options.ConnectingLineType.Auto)
                return;

            // A label whose position is null or unchanged gets no line; one moved from (40,20) to
            // (40,32) gets one.
            for (int index = 0; index < packs.Count; ++index)
            {
                packs[index].label.showConnectingLine = false;
                IPoint point = packs[index].position();
                if (point != null && !point.equalsWith(this.originalPositions[index]))
                    packs[index].label.showConnectingLine = true;
            }
        }

        private bool isSettled(SmartLabelPack pack)
        {
            // A pack counts as settled once its velocity magnitude drops below about 0.07 per
            // step.
            return (double)pack.velocity._magnitude() < 0.0699999991059303;
        }
        /// <summary>
        /// Only return true if the position is Inside (over the point) or both XPlacement and YPlacement are Center
        /// </summary>
        /// <param name="pack"></param>
        private bool isOverlapOrOutside(SmartLabelPack pack)
        {
            // Inside position alone qualifies. Otherwise both placements must be Center; a
            // single Center placement returns false.
            if (pack.label.option.position == GrapeCity.DataVisualization.Options.BELROVANPosition.Inside)
                return true;
            if (pack.label.option.xPlacement == GrapeCity.DataVisualization.Options.DataLabelAxisPlacement.Center)
                return pack.label.option.yPlacement == GrapeCity.DataVisualization.Options.DataLabelAxisPlacement.Center;
            return false;
        }

        /// <summary>
        /// Returns eight points in this order: leftTop, top midpoint, rightTop, right midpoint,
        /// rightBottom, bottom midpoint, leftBottom, left midpoint; e.g. leftTop (0,0) and rightTop
        /// (10,0) give a top midpoint of (5,0).
        /// </summary>
        private List<IPoint> getAnchorPoints(_RectangleShape shape)
        {
            IPoint leftTop = shape.leftTop;
            IPoint rightTop = shape.rightTop;
            IPoint rightBottom = shape.rightBottom;
            IPoint leftBottom = shape.leftBottom;
            return new List<IPoint>()
            {
              leftTop,
              DrawingFactory.buildPoint((leftTop.x + rightTop.x) / 2.0, (leftTop.y + rightTop.y) / 2.0),
              rightTop,
              DrawingFactory.buildPoint((rightTop.x + rightBottom.x) / 2.0, (rightTop.y + rightBottom.y) / 2.0),
              rightBottom,
              DrawingFactory.buildPoint((rightBottom.x + leftBottom.x) / 2.0, (rightBottom.y + leftBottom.y) / 2.0),
              leftBottom,
              DrawingFactory.buildPoint((leftTop.x + leftBottom.x) / 2.0, (leftTop.y + leftBottom.y) / 2.0)
            };
        }

        private List<IShape> getPointShapes(IPlotView plotView)
        {
            List<IShape> iptViewShape = new List<IShape>();
            // Hidden point views and views without a shape are skipped.
            plotView._traversePointView<ITraverseContext>(
                callback: new ITraverseCallbackWithContext<IPointView, ITraverseContext>(
                    (pointView, args) => 
                    { 
                        if (!pointView._isVisible())
                            return;
                        IShape shape = pointView._shape();

                        if (shape != null)
                            iptViewShape.push(shape);
                    }),
                context: (ITraverseContext)null);
            return iptViewShape;
        }

        /// <summary>
        /// Runs the layout frame by frame: each movable label is pushed away from the labels and data points it
        /// overlaps and pulled back toward where it started. When every label has settled (or after a bounded
        /// number of frames) the connecting lines are updated and the axis-label check is asked for.
        /// </summary>
        public void _loop()
        {
            // After an unfinished step, the loop either schedules an animation frame and returns
            // or, with no scheduler, runs the next step at once.
            while (true)
            {
                if (this._step())
                {
                    // On finish, lines are set from the final positions, the axis-label pass is
                    // armed for the next _layout, and loopStarted is cleared so a later rectangle
                    // change can start a new loop.
                    this.updateConnectingLines(this.labelPacks);
                    this.requestAxisLabelCheck();
                    this.loopStarted = false;
                    return;
                }

                IDvView dvView = this.plotView._getLayoutView()._getPlotAreaView()._getDvView();
                IControl control = _DvViewUtility._control(dvView);
                IRequestAnimationFrame requestAnimationFrame = di._getAnimationFramesCaller(dvView);
                if (requestAnimationFrame != null && control != null)
                {
                    requestAnimationFrame.requestAnimationFrame((IIFrameCallBack)this, control);
                    return;
                }
            }
        }

        /// <summary>
        /// Upper bound on steps per layout, so labels that never settle still stop.
        /// </summary>
        private const double _maxFrames = 300;

        /// <summary>
        /// Moves the labels one frame; true when the layout is finished.
        /// </summary>
        private bool _step()
        {
            // With no packs yet, the layout counts as finished at once.
            if (this.labelPacks == null || this.isDone())
            {
                return true;
            }

            this.time += 1;
            // Only moved packs can clear this, so if no pack qualifies to move, the first step
            // already reports finished.
            bool settled = true;
            for (int index = 0; index < this.labelPacks.Count; ++index)
            {
                SmartLabelPack pack = this.labelPacks[index];
                // Only visible labels that have a shape and pass isOverlapOrOutside move; other
                // visible labels with shapes still push them away.
                if (!pack.visible || !this.isOverlapOrOutside(pack) || pack.shape() == null)
                {
                    continue;
                }

                IRectangle box = pack.box();
                double centerX = box.left + box.width / 2.0;
                double centerY = box.top + box.height / 2.0;

                // Pull back toward the original place.
                IPoint position = pack.position();
                IPoint origin = this.originalPositions[index];
                double forceX = 0;
                double forceY = 0;
                if (position != null && origin != null)
                {
                    // The spring pulls by 5% of the offset each step, e.g. origin x 100 and
                    // position x 120 give forceX -1.
                    forceX = (origin.x - position.x) * 0.05;
                    forceY = (origin.y - position.y) * 0.05;
                }

                // Push away from the other labels it overlaps.
                for (int other = 0; other < this.labelPacks.Count; ++other)
                {
                    SmartLabelPack otherPack = this.labelPacks[other];
                    if (other == index || !otherPack.visible || otherPack.shape() == null)
                    {
                        continue;
                    }
                    // Each intersecting label adds a unit push away from its centre, whatever the
                    // depth of overlap.
                    if (_ShapeUtil._whetherIntersect((IShape)otherPack.shape(), (IShape)pack.shape()))
                    {
                        IRectangle otherBox = otherPack.box();
                        this._addRepulsion(centerX, centerY, otherBox.left + otherBox.width / 2.0, otherBox.top + otherBox.height / 2.0, ref forceX, ref forceY);
                    }
                }

                // Push away from the data points it covers.
                foreach (IShape pointShape in this.pointShapes)
                {
                    if (_ShapeUtil._whetherIntersect(pointShape, (IShape)pack.shape()))
                    {
                        // Only rectangular point shapes push; other point shapes are tested for
                        // intersection but add no force.
                        IRectangle pointBox = (pointShape as _RectangleShape)?.getBoundRectangle();
                        if (pointBox != null)
                        {
                            this._addRepulsion(centerX, centerY, pointBox.left + pointBox.width / 2.0, pointBox.top + pointBox.height / 2.0, ref forceX, ref forceY);
                        }
                    }
                }

                // Damped motion.
                IVector2d velocity = pack.velocity._add(_Vector2dFactory._buildVector(forceX, forceY))._scalar(0.5);
                // The new velocity is the old one plus the force, halved, which damps it: from
                // rest with force (-1, 0) it becomes (-0.5, 0), and under a steady force it
                // approaches the force itself.
                pack.velocity = velocity;
                pack.translate(velocity._x, velocity._y);
                if (!this.isSettled(pack))
                {
                    settled = false;
                }
            }

            foreach (SmartLabelPack pack in this.labelPacks)
            {
                pack.update();
            }

            // Finishes when every moved pack is settled or time has reached 300.
            return settled || this.time >= _maxFrames;
        }

        private void _addRepulsion(double x, double y, double fromX, double fromY, ref double forceX, ref double forceY)
        {
            // Adds a unit vector pointing from (fromX, fromY) toward (x, y), so the push does not
            // grow as centres get closer; e.g. centre (10,10) against (13,14) gives dx -3, dy -4,
            // distance 5, and adds (-0.6, -0.8).
            double dx = x - fromX;
            double dy = y - fromY;
            double distance = System.Math.Sqrt(dx * dx + dy * dy);
            // Below 1e-6 there is no usable direction, so a fixed push replaces division by a
            // near-zero distance.
            if (distance < 1e-6)
            {
                // Same centre: move up, away from the point below.
                forceY -= 1;
                return;
            }
            forceX += dx / distance;
            forceY += dy / distance;
        }

        private void runLoop()
        {
            this._loop();
        }
    }
}
