/*
 * Adds one shape item per cartesian overlay group, each placed at a coordinate value built from
 * the expression given to the constructor. Derived classes decide which item view to create for
 * each value and group.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>
        : _BaseAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, GrapeCity.DataVisualization.Options.IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        protected ICoordinateValueExpression _coordinateValueExpression;

        public _BaseShapeAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression)
            : base(ownerView, definition)
        {
            this._coordinateValueExpression = coordinateValueExpression;
        }

        public override void _buildOverlayItemViews()
        {
            // The base call must run first, because it fills the group views iterated below.
            base._buildOverlayItemViews();

            foreach (var groupView in this._getGroupViews())
            {
                // A fresh coordinate value is built from the same expression on every iteration;
                // if one comes back null, the loop stops and no later group gets an item.
                var coordinateValue = new _CoordinateValueBuilder(this._coordinateValueExpression)._build();

                if (coordinateValue == null)
                {
                    break;
                }

                var itemView = this._createOverlayItemView(coordinateValue, groupView);
                this._getAnnotationOverlayItemViews().push(itemView);
            }
        }

        protected abstract IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView);
    }
}
