/*
 * Builds an ellipse annotation for a cartesian overlay item and sizes it from the item's option.
 * The width, height and angle properties each pass the option's value through _innerProperty and
 * convert the result to a number. _createAnnotation creates a _PositionEllipseAnnotation that
 * takes its position and placement from the option. _customizeAnnotation then copies the size and
 * rotation onto that same annotation object.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Core;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
#nullable disable

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseEllipseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IShapeAnnotationCartesianOverlayItemView, IAnnotationCartesianOverlayItemView, IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, ICartesianOverlayItemView, IEllipseOverlayItemModel, IOverlayItemModel where TOption : class, IEllipseOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _BaseEllipseAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        /// <summary>
        /// Non-nullable, so _anyObjectToNumber always has to produce a number here, whereas angle
        /// is nullable.
        /// </summary>
        public double height
        {
            get
            {
                return _Utility._anyObjectToNumber(this._innerProperty(nameof(height), (Object)this._getOption().height, true));
            }
        }

        public double width
        {
            get
            {
                return _Utility._anyObjectToNumber(this._innerProperty(nameof(width), (Object)this._getOption().width, true));
            }
        }

        /// <summary>
        /// Nullable, so an angle that converts to null is passed on to rotate as null.
        /// </summary>
        public double? angle
        {
            get
            {
                return _AnyTypeUtility._toNumberOrNull(this._innerProperty(nameof(angle), (Object)this._getOption().angle, true));
            }
        }

        protected override IAnnotation _createAnnotation()
        {
            return (IAnnotation)new _PositionEllipseAnnotation()
            { position = this._getOption().position, placement = this._getOption().placement };
        }

        /// <summary>
        /// Expects the object made by _createAnnotation: if any other annotation type arrives, the
        /// `as` cast is null and the first assignment throws.
        /// </summary>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            ((annotation as _PositionEllipseAnnotation)!).width = this.width;
            ((annotation as _PositionEllipseAnnotation)!).height = this.height;
            ((annotation as _PositionEllipseAnnotation)!).rotate = this.angle;
        }
    }
}
