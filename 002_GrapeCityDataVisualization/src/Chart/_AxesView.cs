/*
 * Holds the axis views for one orientation of a coordinate system and draws, scrolls and hit-tests
 * them as a group. The owning coordinate system view supplies the horizontal and vertical view
 * sizes, which decide whether scrolling is possible and how large the logical scroll area is.
 * During a label render pass the axes are drawn into a "reference-elements" group that is created
 * on first use and redrawn through the render on later passes. Each redraw shifts that group by
 * the current scroll offsets. Hit testing asks the axis views in reverse order before falling back
 * to the base class.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxesView : _ScrollableView<ICoordinateSystemView>, IAxesView
    {
        /// <summary>
        /// Fixed at construction; in polar coordinate systems it selects which view size governs
        /// scrolling and logical size.
        /// </summary>
        private readonly Orientation _axisOrientation1;
		public Orientation _axisOrientation()
        {
            return this._axisOrientation1;
        }
		public ICoordinateSystemView _coordinateSystemView()
        {
            return this._owner;
        }

		private readonly List<IAxisView> _axisViews1;
		public List<IAxisView> _axisViews()
        {
            return this._axisViews1;
        }

		public _AxesView(ICoordinateSystemView coordinateSystemView, Orientation axisOrientation) : base(coordinateSystemView)
        {
            this._axisOrientation1 = axisOrientation;
            this._axisViews1 = new List<IAxisView>();
        }

		/// <summary>
		/// Returns true only if the base allows scrolling and a relevant view size differs from 1.
		/// Polar systems check only this orientation's size, while others accept either size. For
		/// example, with horizontal size 0.5 and vertical size 1, a cartesian view can scroll but
		/// polar vertical axes cannot.
		/// </summary>
		public override bool _canScroll()
        {
            if (base._canScroll())
            {
                var coordinateSystemView = this._coordinateSystemView();
                var horizontalViewSize = coordinateSystemView._getHorizontalViewSize();
                var verticalViewSize = coordinateSystemView._getVerticalViewSize();
                if (coordinateSystemView._getCoordinateSystemDefinition()._getType() == "polar")
                {
                    if (this._axisOrientation() == Orientation.Horizontal)
                    {
                        return horizontalViewSize != (double) 1;
                    }
                    else
                    {
                        return verticalViewSize != (double) 1;
                    }
                }
                else
                {
                    return (horizontalViewSize != (double) 1) || (verticalViewSize != (double) 1);
                }
            }
            else
            {
                return false;
            }
        }
		public void _add(IAxisView axisView)
        {
            this._axisViews1.push(axisView);
        }

		public void _clear()
        {
            this._axisViews1.splice(0, null);
        }

		/// <summary>
		/// Axis views render in list order, so later-added axes are drawn after earlier ones.
		/// </summary>
		protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            List<IAxisView> axisViews = this._axisViews();
            for (int i = 0; i < axisViews.Count; i++)
            {
                axisViews[i]._render(render, context);
            }
        }

		/// <summary>
		/// Divides the rectangle by the view size to get the full scrollable extent. For example, a
		/// width of 400 with a horizontal view size of 0.5 gives a logical width of 800. In polar
		/// systems only the dimension matching this orientation is scaled.
		/// </summary>
		public override ISize _getLogicSize()
        {
            var rectangle = this._getRectangle();
            var coordinateSystemView = this._coordinateSystemView();
            var horizontalViewSize = coordinateSystemView._getHorizontalViewSize();
            var verticalViewSize = coordinateSystemView._getVerticalViewSize();
            if (coordinateSystemView._getCoordinateSystemDefinition()._getType() != "polar")
            {
                return DrawingFactory.buildSize(rectangle.width / horizontalViewSize, rectangle.height / verticalViewSize);
            }
            else
            {
                if (this._axisOrientation() == Orientation.Horizontal)
                {
                    return DrawingFactory.buildSize(rectangle.width / horizontalViewSize, rectangle.height);
                }
                else
                {
                    return DrawingFactory.buildSize(rectangle.width, rectangle.height / verticalViewSize);
                }
            }
        }

		/// <summary>
		/// Stays null until the first label render pass creates it, so redraws before then leave it
		/// untouched.
		/// </summary>
		private IReferenceGroupRenderEngineElement _elementsRefGroup;
		protected override void _redraw()
        {
            // The base redraw runs first, and the group is then moved to the scroll position and
            // flushed so the axes follow the scrolled content.
            base._redraw();
            if (this._elementsRefGroup != null)
            {
                this._elementsRefGroup.offsetX = this._getScrollX();
                this._elementsRefGroup.offsetY = this._getScrollY();
                this._elementsRefGroup.flush();
            }
        }

		protected override void _renderScrollableContent(IRender render, IRenderContext context)
        {
            // Only label passes go through the reference group; all other passes use the base
            // scrollable rendering directly.
            if (context._renderLabel)
            {
                var rectangle = this._getViewport();
                var logicSize = this._getLogicSize();
                this._renderAxes(render, context, rectangle, logicSize);
                return;
            }
            base._renderScrollableContent(render, context);
        }

		private void _renderAxes(IRender render, IRenderContext context, IRectangle viewport, ISize logicSize)
        {
            // On first use the group is created with the viewport, logical size and current scroll
            // offsets. After that, the same group name is drawn again with the current transform.
            if (this._elementsRefGroup == null)
            {
                this._elementsRefGroup = render.createGroup("reference-elements", null, this._transform, viewport, logicSize.width, logicSize.height, this._getScrollX(), this._getScrollY(), (IRender r1) =>
                {
                    this._invokeBaseRenderContent(r1, context);
                });
            }
            else
            {
                render.drawGroup("reference-elements", null, this._transform, (IRender r1) =>
                {
                    this._invokeBaseRenderContent(r1, context);
                });
            }
        }

		protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            List<IAxisView> axisViews = this._axisViews();
            if (axisViews.Count > 0)
            {
                // The reversed order tests the axes drawn last first, and the first non-null
                // result wins.
                var list = axisViews.concat().reverse();
                for (int i = 0; i < list.Count; i++)
                {
                    var result = list[i]._hitTest(point, currentZLevel, prediction);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return base._hitTestContent(point, currentZLevel, prediction);
        }

		}
}
