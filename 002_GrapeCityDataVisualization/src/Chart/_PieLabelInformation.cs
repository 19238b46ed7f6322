/*
 * Carries six values for one pie label from the code that computes them to the code that reads
 * them: three angles, a size, a radius and an offset. Each is a plain read/write property with no
 * checks and no derived values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PieLabelInformation
    {
        private double _startAngle;

        private double _sweep;

        /// <summary>
        /// Nothing here ties angle to startAngle and sweep. A caller that changes one must set the
        /// others itself, because no property recomputes anything.
        /// </summary>
        private double _angle;

        /// <summary>
        /// Holds whatever ISize reference is assigned, and is null until a caller sets it.
        /// </summary>
        private ISize _size;

        private double _radius;

        private double _offset;

        public double startAngle
        {
            get
            {
                return this._startAngle;
            }
            set
            {
                this._startAngle = value;
            }
        }

        public double sweep
        {
            get
            {
                return this._sweep;
            }
            set
            {
                this._sweep = value;
            }
        }

        public double angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                this._angle = value;
            }
        }

        public ISize size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }

        public double radius
        {
            get
            {
                return this._radius;
            }
            set
            {
                this._radius = value;
            }
        }

        public double offset
        {
            get
            {
                return this._offset;
            }
            set
            {
                this._offset = value;
            }
        }

        public _PieLabelInformation()
        {
        }
    }
}
