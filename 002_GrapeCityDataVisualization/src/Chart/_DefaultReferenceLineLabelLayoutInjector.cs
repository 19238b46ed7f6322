/*
 * Chooses the label layouter for a reference line overlay item and hands it to the item through
 * _injectLabelLayouter. The choice depends on the line's shape, the axis named in its overlay
 * option and the plot's axis mode. One shared instance is exposed through a static field, and
 * queryInterface answers only to the injector interface name.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _DefaultReferenceLineLabelLayoutInjector: IReferenceLineLabelLayoutInjector, IQueryInterface {
        public static readonly _DefaultReferenceLineLabelLayoutInjector defaultInReferenceLineLabelLayoutInjector = new _DefaultReferenceLineLabelLayoutInjector();

        public void inject(IReferenceLineCartesianOverlayItemView owner, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions) {
            // Circle reference lines are tested first and return early. The axis option and axis
            // mode lookups below therefore never run for them.
            if (owner is ICircleReferenceLineCartesianOverlayItemView) {
                ICircleReferenceLineCartesianOverlayItemView circleReferenceLineOverlayItemView = owner as ICircleReferenceLineCartesianOverlayItemView;
                owner._injectLabelLayouter(new _CircleReferencelineLabelLayouter(circleReferenceLineOverlayItemView));
                return;
            }
            GrapeCity.DataVisualization.Options.AxisType axisType = owner._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().axis;
            GrapeCity.DataVisualization.Options.AxisMode coordinateSystemMode = owner._cartesianReferenceLineOverlayView()._getCartesianPlotView()._getAxisMode();
            // Only lines on the X axis depend on the axis mode. Polygonal and Radial modes get the
            // radial layout, while Cartesian and any unlisted mode get the straight-line layout.
            // For example, an X-axis line in a Radial plot gets
            // _RadialLineReferenceLineLabelLayout.
            if (axisType == GrapeCity.DataVisualization.Options.AxisType.X) {
                switch (coordinateSystemMode) {
                case GrapeCity.DataVisualization.Options.AxisMode.Cartesian:
                    owner._injectLabelLayouter(new _LineReferenceLineLabelLayout(owner));
                    break;
                case GrapeCity.DataVisualization.Options.AxisMode.Polygonal:
                    owner._injectLabelLayouter(new _RadialLineReferenceLineLabelLayout(owner));
                    break;
                case GrapeCity.DataVisualization.Options.AxisMode.Radial:
                    owner._injectLabelLayouter(new _RadialLineReferenceLineLabelLayout(owner));
                    break;
                default:
                    owner._injectLabelLayouter(new _LineReferenceLineLabelLayout(owner));
                    break;
                }
            } else {
                // A line on any axis other than X gets the straight-line layout whatever the axis
                // mode is.
                owner._injectLabelLayouter(new _LineReferenceLineLabelLayout(owner));
                return;
            }
        }
        public IQueryInterface queryInterface(string name) {
            // The name must match exactly, case included. Any other name yields null.
            if (name == "IReferenceLineLabelLayoutInjector") {
                return this;
            }
            return null;
        }
    }
}
