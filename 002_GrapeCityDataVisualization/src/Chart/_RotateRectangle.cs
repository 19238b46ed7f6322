/*
 * Stores the four corner points of a rectangle that may be rotated, so its sides need not line up
 * with the axes. Each corner is set on its own, with no check that the four form a rectangle.
 * Attach agents fill them when they build attach info.
 */
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _RotateRectangle
    {
        IPoint _leftTop;
        IPoint _rightTop;
        IPoint _rightBottom;
        IPoint _leftBottom;

        public IPoint leftTop
        {
            get
            {
                return this._leftTop;
            }

            set
            {
                this._leftTop = value;
            }
        }

        public IPoint rightTop
        {
            get
            {
                return this._rightTop;
            }

            set
            {
                this._rightTop = value;
            }
        }

        public IPoint rightBottom
        {
            get
            {
                return this._rightBottom;
            }

            set
            {
                this._rightBottom = value;
            }
        }

        public IPoint leftBottom
        {
            get
            {
                return this._leftBottom;
            }

            set
            {
                this._leftBottom = value;
            }
        }

        /// <summary>
        /// A new instance has all four corners null until a caller assigns them, so readers must
        /// expect null corners.
        /// </summary>
        public _RotateRectangle()
        {
            leftTop = null;
            rightTop = null;
            rightBottom = null;
            leftBottom = null;
        }
    }
}
