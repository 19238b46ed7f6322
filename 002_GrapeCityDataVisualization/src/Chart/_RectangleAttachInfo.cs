/*
 * Adds two direction vectors for automatic placement to a rotated rectangle's four corners. The
 * symbol point agent fills them from the point's auto directions; the text point agent leaves them
 * null.
 */
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleAttachInfo : _RotateRectangle
    {
        IVector2d _xAxisDir;
        IVector2d _yAxisDir;

        public IVector2d AutoXDir
        {
            get
            {
                return this._xAxisDir;
            }

            set
            {
                this._xAxisDir = value;
            }
        }

        public IVector2d AutoYDir
        {
            get
            {
                return this._yAxisDir;
            }

            set
            {
                this._yAxisDir = value;
            }
        }


        public _RectangleAttachInfo()
        {
        }
    }
}
