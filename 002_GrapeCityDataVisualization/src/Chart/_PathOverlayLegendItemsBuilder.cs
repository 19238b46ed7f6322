using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using static GrapeCity.DataVisualization.TypeScript.Helper;
namespace GrapeCity.DataVisualization.Chart
{
    public class _XYDirection
    {
        public _XYDirection(IVector2d xDir, IVector2d yDir)
        {
            this.xDir = xDir;
            this.yDir = yDir;
        }

        public IVector2d xDir
        {
            get
            {
                return this._xDir;
            }

            set
            {
                this._xDir = value;
            }
        }

        public IVector2d yDir
        {
            get
            {
                return this._yDir;
            }

            set
            {
                this._yDir = value;
            }
        }

        private IVector2d _xDir;

        private IVector2d _yDir;
    }

    public class _PathOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if (overlayView is IAnnotationOverlayView)
            {
                return this._buildAnnotationLegendItemDataModels(overlayView as IAnnotationOverlayView, legend, overlayLegendDefinition);
            }
            return null;
        }

        private List<ILegendItemDataModel> _buildAnnotationLegendItemDataModels(IAnnotationOverlayView overlayView, IItemizedLegendDataModel legend, IOverlayLegendDefinition itemizedOverlayLegendDefinition)
        {
            string label = overlayView._getAnnotationOverlayOption().label;
            if (label != null)
            {
                IStringFormatting stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                _AnnotationLegendSymbolStyleBuilder legendSymbolStyleBuilder = new _AnnotationLegendSymbolStyleBuilder(overlayView._annotationStyle());
                return new List<ILegendItemDataModel>
                {
                    new _OverlayAnnotationLegendItemDataModel(legend, itemizedOverlayLegendDefinition._legendSymbolViewBuilder, label, stringFormating, legendSymbolStyleBuilder)
                };
            }
            return null;
        }
    }

    internal class _AnnotationLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        public _AnnotationLegendSymbolStyleBuilder(IStyle annotationStyle)
        {
            this._annotationStyle = annotationStyle;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext renderContext, bool flag)
        {
            double? none = null;
            IStyle value = _StyleUtility._buildStyle(none, null, none, null, none, null, null);
            if (this._annotationStyle.stroke != null)
            {
                value.stroke = this._annotationStyle.stroke;
            }
            if (this._annotationStyle.fill != null)
            {
                value.fill = this._annotationStyle.fill;
            }
            if (this._annotationStyle.strokeDasharray != null)
            {
                value.strokeDasharray = this._annotationStyle.strokeDasharray;
            }
            double? strokeWidth = this._annotationStyle.strokeWidth;
            if (strokeWidth != null)
            {
                value.strokeWidth = new double?(strokeWidth.Value);
            }
            else
            {
                value.strokeWidth = new double?(1.0);
            }
            return value;
        }

        private readonly IStyle _annotationStyle;
    }
}
