// Copies kept out of the build, moved unchanged from _ImageAnnotationCartesianOverlayItemView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Chart.ConditionalFormatting;
using GrapeCity.DataVisualization.Chart.CoordinateValues;
using GrapeCity.DataVisualization.Chart.CoordinateValues.Converters;
using GrapeCity.DataVisualization.Chart.Models;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.Options.Converters;
using GrapeCity.DataVisualization.Chart.Localization;
using GrapeCity.DataVisualization.Core;
using GrapeCity.DataVisualization.Core.Collections;
using GrapeCity.DataVisualization.Core.Extensions;
using GrapeCity.DataVisualization.Core.Drawing;
using GrapeCity.DataVisualization.Core.Drawing.Matrix;
using GrapeCity.DataVisualization.Core.Drawing.Drawers;
using GrapeCity.DataVisualization.Core.Boxing;
using GrapeCity.DataVisualization.Core.Json.Converters;
using GrapeCity.DataVisualization.Core.Localization;
using GrapeCity.DataVisualization.Core.ModelToView;
using GrapeCity.DataVisualization.Core.Annotations;
using GrapeCity.DataVisualization.JavaScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Image annotation item positioned by coordinate values; its identity depends on the owning
    /// overlay view and on how many items that view holds.
    /// </summary>
    public class _ImageAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseImageAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> where TOption : class, IImageOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _ImageAnnotationCoordinateValueCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        /// <summary>
        /// Hashes "coordinateValueOverlay" followed by the owner id and the owner's current count
        /// of annotation item views. The result therefore changes as items are added: owner id "o1"
        /// with 2 items hashes "coordinateValueOverlayo12".
        /// </summary>
        protected override String _createIdentityContent()
        {
            return _Utility._hashCode("coordinateValueOverlay" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count.ToString());
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Image annotation item attached to a single data point; its identity combines that point's id
    /// with the owner's id.
    /// </summary>
    public class _ImageAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseImageAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> where TOption : class, IImageOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// The point view this item annotates, assigned once in the constructor.
        /// </summary>
        protected readonly ICartesianPointView _pointView;

        public _ImageAnnotationDataPointCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView) : base(overlayView, overlayGroupView)
        {
            this._pointView = pointView;
        }

        protected override String _createIdentityContent()
        {
            // The "dataPointOverlay" prefix differs from the coordinate-value prefix, so the two
            // item kinds hash different text even for equal ids. The point id and owner id are
            // joined with no separator.
            return _Utility._hashCode("dataPointOverlay" + this._pointView._id() + this._owner._id());
        }
    }
}
