using System;
using System.Collections.Generic;
using TDate = GrapeCity.DataVisualization.TypeScript.Date;

namespace GrapeCity.DataVisualization.Chart
{
    public delegate void AxisScaleChangeCallback(IAxisScale scale);

    public delegate void GroupGraphicsShapeDrawGroupCallback(IRender groupRender, IRenderContext groupContext);

    public interface IAnimationGraphicsShapeView : IGraphicsShapeView
    {
        IAnimationViewCache _getCache();
    }

    public interface IAnimationViewCache : IEquatable<IAnimationViewCache>
    {
        bool _isVisible { get; }

        void _assign(IAnimationViewCache cache);
    }

    public enum FontStyle
    {
        Normal,
        Italic,
        Oblique
    }
   
    public enum ColorType
    {
        LinearGradient,
        RadialGradient,
        CssColor,
        Pattern
    }

    public interface IAnnotationOverlayItemView : IOverlayItemView
    { 
        IAnnotationOverlayView _getAnnotationOverlayView();

        IAnnotation _getAnnotation();

        void _updateAnnotation(IAnnotation value);
    }

    public interface IAnnotationCartesianOverlayItemView : IAnnotationOverlayItemView, ICartesianOverlayItemView
    {
        List<double> _xs();

        List<double> _ys();
    }

    public interface IAnnotationOverlayView : IOverlayView, IPlotAdditionView
    {
        Options.IAnnotationOverlayOption _getAnnotationOverlayOption();

        string _type();

        List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews();

        IStyle _annotationStyle();
    }
}
