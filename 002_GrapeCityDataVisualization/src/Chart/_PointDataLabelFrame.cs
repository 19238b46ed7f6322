/*
 * Frames a data label attached to one point view. The base frame gets the point view and a
 * callback that reads the point's current data label text, or null when the point has no label.
 * The frame is parented to the point and uses the point's color as its default stroke. It is
 * hidden whenever the point is hidden.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _PointDataLabelFrame<TShape> : _BaseDataLabelFrame<TShape>, IPointDataLabelFrame where TShape : class, ILabelShapePrototype
    {
        private string _identity;
        protected IPointView ___pointView;

        public _PointDataLabelFrame(IPointView pointView, IStyleOption lineOption)
            : base(pointView, () => pointView._dataLabel() != null ? pointView._dataLabel().text : null, lineOption)
        {
            ___pointView = pointView;
        }

        public string _id()
        {
            if (this._identity == null)
            {
                // Built once and cached. The suffix is a hash of a fixed string, so the id differs
                // from the point's only by that constant part.
                this._identity = _pointView()._id() + "." + _createIdentityContent();
            }
            return this._identity;
        }

        protected string _createIdentityContent()
        {
            return _Utility._hashCode("PointDataLabelBase");
        }

        public IPointView _pointView()
        {
            return ___pointView;
        }

        public override IViewModel parent => ___pointView;

        protected override IColor _defaultStrokeColor()
        {
            return ___pointView._getPointColor();
        }

        public override bool _isVisible()
        {
            if (!(_pointView()._isVisible()))
            {
                return false;
            }

            return _visible;
        }
    }
}
