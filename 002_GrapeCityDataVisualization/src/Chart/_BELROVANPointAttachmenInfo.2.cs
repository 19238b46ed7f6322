/*
 * Extends the base point attachment info with values the attachment agents record for a label:
 * whether the axes were swapped, the signed x and y placement values, and a radial angle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANPointAttachmenInfo : _PointAttachInfo
    {
        private bool _swapped;
        private double _xposition;
        private double _yposition;
        private double _radialAngle;

        public bool swapped
        {
            get
            {
                return this._swapped;
            }
            set
            {
                this._swapped = value;
            }
        }

        /// <summary>
        /// Holds the xAxisPositionValue result. The agents read its sign: positive means the far
        /// edge, negative the near edge, and zero the center.
        /// </summary>
        public double xposition
        {
            get
            {
                return this._xposition;
            }
            set
            {
                this._xposition = value;
            }
        }

        public double yposition
        {
            get
            {
                return this._yposition;
            }
            set
            {
                this._yposition = value;
            }
        }

        /// <summary>
        /// Only the sunburst agent's Horizontal branch sets this, to the segment's mid angle;
        /// otherwise it stays 0.
        /// </summary>
        public double radialAngle
        {
            get
            {
                return this._radialAngle;
            }
            set
            {
                this._radialAngle = value;
            }
        }

        public _BELROVANPointAttachmenInfo(
          IPoint point,
          IVector2d xDir,
          IVector2d yDir,
          IVector2d xOffsetDir,
          IVector2d yOffsetDir)
          : base(point, xDir, yDir, xOffsetDir, yOffsetDir)
        {
        }
    }
}
