// Copies kept out of the build, moved unchanged from _BaseRectangleAnnotationCartesianOverlayItemView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Rectangle annotation item placed at coordinate values. Its only behaviour of its own is how
    /// it forms its identity string.
    /// </summary>
    public class _RectangleAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseRectangleAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _RectangleAnnotationCoordinateValueCartesianOverlayItemView(TOwnerView overlayView
            , ICartesianOverlayGroupView overlayGroupView
            ) : base(overlayView, overlayGroupView)
        {
        }

        protected override string _createIdentityContent()
        {
            // The identity is the hash of the owner's id followed by the number of annotation item
            // views the owner holds when this is called. For example, owner id "a" with 2 items
            // hashes "a2", so the result depends on when it is called.
            return _Utility._hashCode("" + _owner._id() + _owner._getAnnotationOverlayItemViews().Count);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Rectangle annotation item tied to one data point. The point view is kept so the identity can
    /// include it.
    /// </summary>
    public class _RectangleAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseRectangleAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Point view given at construction. It is read only by _createIdentityContent.
        /// </summary>
        protected readonly ICartesianPointView _pointView;

        public _RectangleAnnotationDataPointCartesianOverlayItemView(TOwnerView overlayView
            , ICartesianOverlayGroupView overlayGroupView
            , ICartesianPointView pointView) : base(overlayView, overlayGroupView)
        {
            _pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            // The leading "" makes the + a string concatenation of the point view's id and then
            // the owner's id. Because that string is hashed, the same point under two owners gets
            // two identities.
            return _Utility._hashCode("" + _pointView._id() + _owner._id());
        }
    }
}
