/*
 * Concrete image annotation items, one positioned by coordinate value and one tied to a point view
 * it keeps. Each provides only a constructor and its identity string and inherits all other
 * behaviour from the image base class.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Class of image annotation overlay item based on coordinate value.
    /// </summary>
    public class _ImageAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseImageAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IImageOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _ImageAnnotationCoordinateValueCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        protected override string _createIdentityContent()
        {
            // The hashed text is the class name, the owner id and how many items the owner holds
            // when this runs. With 3 items, the text ends with the owner id followed by "3", so
            // the result depends on when it is computed.
            return _Utility._hashCode("_ImageAnnotationCoordinateValueCartesianOverlayItemView" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count.ToString());
        }
    }

    /// <summary>
    /// Class of image annotation overlay item based on data point.
    /// </summary>
    public class _ImageAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseImageAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IImageOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        protected readonly ICartesianPointView _pointView;

        public _ImageAnnotationDataPointCartesianOverlayItemView(TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            ICartesianPointView pointView)
            : base(overlayView, overlayGroupView)
        {
            // Because the base constructor runs first, this field is still null while the base
            // builds the annotation.
            this._pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            // Mixes the point view id with the owner id, so the owner's item count has no effect
            // on the result.
            return _Utility._hashCode("_ImageAnnotationDataPointCartesianOverlayItemView" + this._pointView._id() + this._owner._id());
        }
    }
}
