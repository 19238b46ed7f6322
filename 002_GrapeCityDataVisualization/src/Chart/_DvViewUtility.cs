/*
 * Static helpers that walk from a view to its owning control and then to that control's renderer,
 * returning null when the view exposes no "controlAsOwnerView" interface or the control has no
 * surface renderer.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DvViewUtility
    {
        public static IControlAsOwnerModel _getControlAsOwnerModel(IDvView view)
        {
            var ownerModel = view.queryInterface("controlAsOwnerView") as IControlAsOwnerModel;
            return ownerModel;
        }

        public static IControl _control(IDvView view)
        {
            var ownerModel = _getControlAsOwnerModel(view);
            return ownerModel?._getControl();
        }

        public static IRender _render(IDvView view)
        {
            var _control = _DvViewUtility._control(view);
            if (_control == null)
            {
                return null;
            }
            var surfaceRender = _control._getSurfaceRender();
            return surfaceRender?._render();
        }
    }
}
