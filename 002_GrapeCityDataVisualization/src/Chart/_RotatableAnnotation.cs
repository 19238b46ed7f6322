/*
 * Adds rotation to an annotation, using matrix transform info that is reset before each layout and
 * a matrix that must be set before drawing. Angles are given in degrees and stored in radians.
 * Each layout pass reuses and resets the existing transform info, or creates it on the first pass.
 * Drawing happens only when a matrix is present, and the overlay item clears the matrix through
 * _updateMatrix(null) when layout is skipped.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _RotatableAnnotation : _Annotation<IMatrixTransformInfo>, IRotatableAnnotation
    {
        protected IMatrix _matrix;

        public _RotatableAnnotation(double? rotateAngle = null)
        {
            this.rotate = rotateAngle;
        }

        public IMatrixTransformInfo _getMatrixTransformInfo()
        {
            return this._transformInfo as IMatrixTransformInfo;
        }

        private double? _relativeRotate;
        /// <summary>
        /// Stores degrees as radians: 90 becomes 90 × π / 180 ≈ 1.5708. Null clears the value, and
        /// a NaN value leaves the stored angle as it was.
        /// </summary>
        public double? relativeRotate
        {
            get
            {
                return this._relativeRotate;
            }
            set
            {
                if (value == null)
                {
                    this._relativeRotate = null;
                    return;
                }
                if (Functions.isNaN(value) == false)
                {
                    this._relativeRotate = value * Math.PI / 180;
                    return;
                }
            }
        }
        private double? _rotate;
        /// <summary>
        /// Same conversion as relativeRotate: 180 degrees is stored as π. Null clears it, and NaN
        /// is ignored.
        /// </summary>
        public double? rotate
        {
            get
            {
                return this._rotate;
            }
            set
            {
                if (value == null)
                {
                    this._rotate = null;
                    return;
                }
                if (Functions.isNaN(value) == false)
                {
                    this._rotate = value * Math.PI / 180;
                    return;
                }
            }
        }

        protected override void _beforeLayout(IRender render, IRenderContext context)
        {
            base._beforeLayout(render, context);

            // Existing transform info is reinitialised and the matrix dropped, so nothing renders
            // until a new matrix is supplied for this layout.
            if (this._getMatrixTransformInfo() != null)
            {
                this._getMatrixTransformInfo().init();

                this._matrix = null;

                return;
            }

            this._transformInfo = this._createTransformInfo();
        }

        /// <summary>
        /// With no matrix, nothing is drawn.
        /// </summary>
        public override void _render(IRender render, IRenderContext context)
        {
            if (this._matrix != null)
            {
                base._render(render, context);
            }
        }

        protected virtual IMatrixTransformInfo _createTransformInfo()
        {
            return new _MatrixTransformInfo();
        }

        public void _updateMatrix(IMatrix matrix)
        {
            this._matrix = matrix;
        }
    }
}
