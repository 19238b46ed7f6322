/*
 * A rectangle overlay item that creates a _PositionRectangleAnnotation from the option's position
 * and placement. It then copies in width, height and angle, each read through _innerProperty with
 * the option's value as the fallback.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 矩形标记点。
    /// </summary>
    public abstract class _BaseRectangleAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        , IRectangleOverlayItemModel
        , IQueryInterface
        where TOption : class, IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _BaseRectangleAnnotationCartesianOverlayItemView(TOwnerView overlayView
            , ICartesianOverlayGroupView overlayGroupView
            ) : base(overlayView, overlayGroupView)
        {
        }

        /// <summary>
        /// 获取矩形高度。
        /// </summary>
        public double height
        {
            get
            {
                // Converted with _anyObjectToNumber; width below is read the same way.
                return _Utility._anyObjectToNumber(_innerProperty("height"
                    , _getOption().height
                    ));
            }
        }

        /// <summary>
        /// 获取矩形宽度。
        /// </summary>
        public double width
        {
            get
            {
                return _Utility._anyObjectToNumber(_innerProperty("width"
                    , _getOption().width
                    ));
            }
        }

        /// <summary>
        /// 获取矩形旋转的角度，顺时针。
        /// </summary>
        public double? angle
        {
            get
            {
                // Unlike width and height, the angle stays nullable, so a missing value passes
                // through as null.
                return _AnyTypeUtility._toNumberOrNull(_innerProperty("angle"
                    , _getOption().angle
                    ));
            }
        }

        protected override IAnnotation _createAnnotation()
        {
            IAnnotation ___result = new _PositionRectangleAnnotation()
            {
                position = _getOption().position
                ,
                placement = _getOption().placement
            };

            return ___result;
        }

        /// <summary>
        /// Runs after creation and uses the current property values, so inner property overrides
        /// take effect here.
        /// </summary>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PositionRectangleAnnotation).width = width;
            (annotation as _PositionRectangleAnnotation).height = height;
            (annotation as _PositionRectangleAnnotation).rotate = angle;
        }
    }
}
