/*
 * Defines three annotation overlay item views for a cartesian chart, each handing its owning
 * overlay view and overlay group view to its base class and differing only in how it builds its
 * identity string. Each identity is a text passed through _Utility._hashCode. The coordinate-value
 * variants join a fixed prefix with the owner's id and the current number of the owner's
 * annotation item views. The data-point variant joins a prefix with the point view's id and the
 * owner's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    public class _RectangleAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseRectangleAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, Options.IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, Options.IWithOption<TOption>
    {
        public _RectangleAnnotationCoordinateValueCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        protected override string _createIdentityContent()
        {
            // The count is read when this runs, so the hashed input depends on how many item views
            // the owner holds at that moment; for owner id "o1" with 3 item views the input is the
            // prefix followed by "o13".
            return _Utility._hashCode("rectangle-annotation-coordinate-value" + this._owner._id() +
                                      this._owner._getAnnotationOverlayItemViews().Count);
        }
    }

    public class _RectangleAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseRectangleAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, Options.IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, Options.IWithOption<TOption>
    {
        /// <summary>
        /// Point view this annotation is tied to; its id goes into the identity so annotations on
        /// different points hash different inputs.
        /// </summary>
        protected readonly ICartesianPointView _pointView;

        public _RectangleAnnotationDataPointCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            ICartesianPointView pointView) : base(overlayView, overlayGroupView)
        {
            this._pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            return _Utility._hashCode("rectangle-annotation-data-point" + this._pointView._id() + this._owner._id());
        }
    }

    public class _PathAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BasePathAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, Options.IPathAnnotationOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, Options.IWithOption<TOption>
    {
        public _PathAnnotationCoordinateValueCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        protected override string _createIdentityContent()
        {
            // Same scheme as the coordinate-value rectangle view: a prefix, the owner id, then the
            // owner's current item view count appended as decimal text.
            return _Utility._hashCode("rectangle-annotation-data-point" + this._owner._id() +
                                      this._owner._getAnnotationOverlayItemViews().Count);
        }
    }
}
