/*
 * Two concrete ellipse annotation items, one placed by coordinate value and one tied to a point
 * view it keeps. Each supplies only its constructor and identity string and inherits everything
 * else from the ellipse base class.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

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
            // Hashes the class name, the owner id and the owner's item count at the moment of the
            // call. For example, an owner holding 2 items hashes its id followed by "2", so the
            // result changes if the count changes between calls.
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
            // Set after the base constructor has already called _createAnnotation, so the point
            // view is not yet available there.
            this._pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            // Combines the point view id with the owner id, so the result does not change as the
            // owner's item count changes.
            return _Utility._hashCode("_EllipseAnnotationDataPointCartesianOverlayItemView" + this._pointView._id() + this._owner._id());
        }
    }
}
