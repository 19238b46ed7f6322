/*
 * Defines the base for agents that attach overlays to a rectangle, plus the four-corner shape they
 * return. The base reports the "rectangle" type, accepts every object and ignores attach notices,
 * leaving rectAttachmentInfo to subclasses.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Options;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _RectAttachmentAgent : _AttachmentAgent
    {
        public abstract _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj);

        public override string _type()
        {
            return "rectangle";
        }

        public override bool _filter(IQueryInterface obj)
        {
            return true;
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
        }
    }

    /// <summary>
    /// Describes a possibly rotated rectangle by its four corner points rather than by position,
    /// size and angle, so any orientation can be stored. All corners start null until a producer
    /// sets them.
    /// </summary>
    public class _RotateRectangle
    {
        public _RotateRectangle()
        {
            leftTop = null;
            rightTop = null;
            rightBottom = null;
            leftBottom = null;
        }

        private IPoint _leftTop;

        public IPoint leftTop
        {
            get { return _leftTop; }
            set { _leftTop = value; }
        }

        private IPoint _rightTop;

        public IPoint rightTop
        {
            get { return _rightTop; }
            set { _rightTop = value; }
        }

        private IPoint _rightBottom;

        public IPoint rightBottom
        {
            get { return _rightBottom; }
            set { _rightBottom = value; }
        }

        private IPoint _leftBottom;

        public IPoint leftBottom
        {
            get { return _leftBottom; }
            set { _leftBottom = value; }
        }
    }
}
