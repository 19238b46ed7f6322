// Copies kept out of the build, moved unchanged from define.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using TDate = GrapeCity.DataVisualization.TypeScript.Date;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Adds a single accessor, _getCache, to a graphics shape view, returning the
    /// IAnimationViewCache tied to that view.
    /// </summary>
    public interface IAnimationGraphicsShapeView : IGraphicsShapeView
    {
        IAnimationViewCache _getCache();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public enum FontStyle
    {
        Normal,
        Italic,
        Oblique
    }
}

namespace GrapeCity.DataVisualization.Chart
{
   
    /// <summary>
    /// IColor.type, declared later in this document, reports one of these four kinds for a color
    /// value.
    /// </summary>
    public enum ColorType
    {
        LinearGradient,
        RadialGradient,
        CssColor,
        Pattern
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Links an overlay item view to the overlay view that holds it and to its annotation;
    /// _updateAnnotation takes a replacement IAnnotation rather than changing the current one field
    /// by field.
    /// </summary>
    public interface IAnnotationOverlayItemView : IOverlayItemView
    { 
        IAnnotationOverlayView _getAnnotationOverlayView();

        IAnnotation _getAnnotation();

        void _updateAnnotation(IAnnotation value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAnnotationCartesianOverlayItemView : IAnnotationOverlayItemView, ICartesianOverlayItemView
    {
        List<double> _xs();

        List<double> _ys();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Gives the annotation option, a type string and a style for the overlay, plus the list of
    /// item views it holds.
    /// </summary>
    public interface IAnnotationOverlayView : IOverlayView, IPlotAdditionView
    {
        Options.IAnnotationOverlayOption _getAnnotationOverlayOption();

        string _type();

        List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews();

        IStyle _annotationStyle();
    }
}
