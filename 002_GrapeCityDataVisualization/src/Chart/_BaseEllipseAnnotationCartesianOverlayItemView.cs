using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base class of coordinate value and data point ellipse overlay item.
    /// </summary>
    public abstract class _BaseEllipseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>,
        IEllipseOverlayItemModel
        where TOption : class, IEllipseOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _BaseEllipseAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        public double height => _Utility._anyObjectToNumber(this._innerProperty("height", this._getOption().height));

        public double width => _Utility._anyObjectToNumber(this._innerProperty("width", this._getOption().width));

        public double? angle => _AnyTypeUtility._toNumberOrNull(this._innerProperty("angle", this._getOption().angle));

        protected override IAnnotation _createAnnotation()
        {
            return new _PositionEllipseAnnotation()
            {
                position = this._getOption().position,
                placement = this._getOption().placement
            };
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PositionEllipseAnnotation).width = this.width;
            (annotation as _PositionEllipseAnnotation).height = this.height;
            (annotation as _PositionEllipseAnnotation).rotate = this.angle;
        }
    }

    /// <summary>
    /// Class of ellipse annotation overlay item based on coordinate value.
    /// </summary>
    public class _EllipseAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseEllipseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IEllipseOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _EllipseAnnotationCoordinateValueCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        protected override string _createIdentityContent()
        {
            return _Utility._hashCode("_EllipseAnnotationCoordinateValueCartesianOverlayItemView" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count.ToString());
        }
    }

    /// <summary>
    /// Class of ellipse annotation overlay item based on data point.
    /// </summary>
    public class _EllipseAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseEllipseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IEllipseOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        protected readonly ICartesianPointView _pointView;

        public _EllipseAnnotationDataPointCartesianOverlayItemView(TOwnerView overlayView, 
            ICartesianOverlayGroupView overlayGroupView, 
            ICartesianPointView pointView)
            : base(overlayView, overlayGroupView)
        {
            this._pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            return _Utility._hashCode("_EllipseAnnotationDataPointCartesianOverlayItemView" + this._pointView._id() + this._owner._id());
        }
    }
}
