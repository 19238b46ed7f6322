/*
 * Holds a 2D affine transform as six numbers [a, b, c, d, e, f] and edits it in place. Translate,
 * rotate, scale, skew, shear and transform all pass through _multiplyBy, which multiplies the
 * stored matrix by another one on the right. As a result, each later call acts on points before
 * the earlier ones do. invert and clone return new Matrix objects, and transformPoint applies the
 * stored values to a coordinate pair.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 
    /// http://www.w3.org/TR/cssom-view/
    /// https://drafts.fxtf.org/css-transforms-1/
    /// </summary>
    public class Matrix : IMatrix, ICloneable<IMatrix>
    {
        /**
         * an instance of Matrix will be a matrix of
         * | a c e |
         * | b d f |
         * | 0 0 1 |
         */
        public Matrix(List<double> values = null)
        {
            // A null list gives the identity matrix, and a list with any count other than six
            // throws.
            if (values == null)
            {
            this.values = new List<double>() { 1, 0, 0, 1, 0, 0 };
                return;
            }

            // A six-entry list is accepted without checking its entries for NaN.
            if (values.Count == 6)
            {
                this.values = values.slice();
            }
            else
            {
                throw new RuntimeError(ErrorCode.E_INVALID_MATRIX_ARGUMENT, new object[] { values });
            }
        }
        
        
        /// <summary>
        /// The order is a, b, c, d, e, f, where a to d hold the linear part and e, f the
        /// translation; every method reads and writes these indexes directly.
        /// </summary>
        public List<double> values { get; private set;}

        /**
         * set current matrix to [1, 0, 0, 1, 0, 0]
         */
        public void reset()
        {
            // Writes through the existing list instead of replacing it, giving the same identity
            // values the constructor uses for null.
            this.values.set(0, 1);
            this.values.set(1, 0);
            this.values.set(2, 0);
            this.values.set(3, 1);
            this.values.set(4, 0);
            this.values.set(5, 0);
        }

        public IMatrix clone()
        {
            // Goes through the constructor, so the six-entry check and the slice call both apply
            // to the clone.
            return new Matrix(this.values);
        }
        
        /**
         *  [this] = [this] x [a b c d e f]
         */
        private void _multiplyBy(double a, double b, double c, double d, double e, double f)
        {
            // The old entries are copied into locals first, because every new entry needs old
            // values that the earlier assignments overwrite.
            var m = this.values;
            
            var m11 = m[0];
            var m12 = m[1];
            var m21 = m[2];
            var m22 = m[3];
            var m41 = m[4];
            var m42 = m[5];
            
            // Example: after translate(10, 0) the values are [1,0,0,1,10,0], and scale(2) then
            // gives [2,0,0,2,10,0], so the point (1, 1) maps to (12, 2): it is scaled first and
            // translated after.
            m[0] = m11 * a + m21 * b;
            m[1] = m12 * a + m22 * b;
            m[2] = m11 * c + m21 * d;
            m[3] = m12 * c + m22 * d;
            m[4] = m11 * e + m21 * f + m41;
            m[5] = m12 * e + m22 * f + m42;
        }

        public IMatrix invert()
        {
            var m = this.values;
            
            var m11 = m[0];
            var m12 = m[1];
            var m21 = m[2];
            var m22 = m[3];
            var m41 = m[4];
            var m42 = m[5];
            
            // c is the determinant of the 2x2 linear part; when it is zero there is no inverse and
            // null is returned, so callers must check the result.
            var c =  m11 * m22 - m21 * m12;

            if (c == 0) {
                return null;
            }

            c = 1 / c;

            // Example: [2,0,0,2,10,0] has c = 4, so the inverse is [0.5,0,0,0.5,-5,0], which maps
            // (12, 2) back to (1, 1).
            var mi = new List<double>
            {
                m22 * c,
                -m12 * c,
                -m21 * c,
                m11 * c,
                (m21 * m42 - m22 * m41) * c,
                (m12 * m41 - m11 * m42) * c,
            };

            return new Matrix(mi);
        }

        /**
         * @param matrix 
         * [a, b, c, d, e, f] will be transformed by multiply matrix on the right.
         */
        public void transform(IMatrix matrix)
        {
            // A null matrix leaves this one unchanged.
            if (matrix!=null)
            {
                var values = matrix.values;
                this._multiplyBy(values[0], values[1], values[2], values[3], values[4], values[5]);
            }
        }

        /**
         * @param offsetX 
         * before:
         * [ a c e ]
         * [ b d f ]
         * [ 0 0 1 ]
         *
         * after:
         * [ a c e ] * [ 1 0 offsetX]
         * [ b d f ] * [ 0 1 offsetY]
         * [ 0 0 1 ]   [ 0 0    1   ]
         */
        public void translate(double offsetX, double? offsetY = null)
        {
            // A missing offsetY counts as 0, so translate(x) moves along x only; NaN in either
            // offset throws.
            var _offsetY = _Utility._toNonNullNumber(offsetY, 0);

            if (Functions.isNaN(offsetX) || Functions.isNaN(_offsetY))
            {
                throw new AssertError(ErrorCode.E_INVALID_MATRIX_ARGUMENT, new object[] { offsetX, offsetY });
            }

            this._multiplyBy(1, 0, 0, 1, offsetX, _offsetY);
        }

        /**
         * @param angle 
         * 2-dimension rotation:
         * | 1   0  0 |   | cos  -sin 0 |   | 1  0  0 |
         * | 0   1  0 | * | sin   cos 0 | * | 0  1  0 |
         * | x0  y0 1 |   | 0     0   1 |   | -x0 -y0 1 |
         */
        public void rotate(double angle, IPoint center = null)
        {
            double cos;
            double sin;

            if (Functions.isNaN(angle))
            {
                throw new AssertError(ErrorCode.E_INVALID_MATRIX_ARGUMENT, new object[] { angle });
            }

            // A null center rotates about the origin; otherwise e and f carry the translation that
            // keeps the center point fixed.
            var originX = center==null ? 0 : center.x;
            var originY = center == null ? 0 : center.y;
            
            // Example: angle pi/2 about (1, 0) gives cos about 0, sin 1, e 1 and f -1, so from the
            // identity the result [0,1,-1,0,1,-1] keeps (1, 0) fixed and maps (2, 0) to (1, 1);
            // the angle is in radians, as Math.cos takes it.
            cos = Math.cos(angle);
            sin = Math.sin(angle);
            this._multiplyBy(
                cos, sin, -sin,
                cos, (1 - cos) * originX + originY * sin,
                (1 - cos) * originY - originX * sin);
        }
        
        /**
         * scale both x and y
         */
        public void scale(double scaleX, double? scaleY= null)
        {
            // A missing scaleY takes the value of scaleX, which gives uniform scaling.
            var _scaleY = _Utility._toNonNullNumber(scaleY, scaleX);
            
            if (Functions.isNaN(scaleX) || Functions.isNaN(_scaleY))
            {
                throw new AssertError(ErrorCode.E_INVALID_MATRIX_ARGUMENT, new object[] { scaleX, scaleY });
            }

            this._multiplyBy(scaleX, 0, 0, _scaleY, 0, 0);
        }

        public void skew(double skewX, double skewY)
        {
            // Unlike translate, rotate and scale, NaN input here returns without changing the
            // matrix and without throwing.
            if (Functions.isNaN(skewX) || Functions.isNaN(skewY))
            {
                return;
            }

            // The tangent of skewY goes into b and the tangent of skewX into c.
            this._multiplyBy(
                1, Math.tan(skewY), Math.tan(skewX),
                1, 0, 0);
        }

        public void skewX(double angle) 
        {
            this.skew(angle, 0);
        }

        public void skewY(double angle) 
        {
            this.skew(0, angle);
        }

        public void shear(double shearX, double shearY)
        {
            if (Functions.isNaN(shearX) || Functions.isNaN(shearY))
            {
                return;
            }

            // Works like skew but takes the factors directly instead of angles.
            this._multiplyBy(1, shearY, shearX, 1, 0, 0);
        }

        /**
         * transform a point by current matrix, and store it in output.
         */
        public IPoint transformPoint(double x, double y, IPoint output = null)
        {
            // Passing an output point lets callers reuse one object; its x and y are overwritten
            // and the same object is returned.
            if (output==null)
            {
                output = DrawingFactory.buildPoint(0, 0);
            }

            var values = this.values;
            output.x = values[0] * x + values[2] * y + values[4];
            output.y = values[1] * x + values[3] * y + values[5];

            return output;
        }
    }
}
