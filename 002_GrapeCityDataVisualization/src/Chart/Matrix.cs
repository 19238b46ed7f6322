/*
 * Holds a 2D affine transform as six doubles [a, b, c, d, e, f] that map a point (x, y) to (a·x +
 * c·y + e, b·x + d·y + f). Translate, rotate, scale, skew, shear and transform each build a
 * six-value operand and pass it to emulateGraphics2DMatrix. That method post-multiplies the stored
 * values in place, so the newest operation acts on points before the earlier ones. clone and
 * invert return new instances. transformPoint applies the current values to one point.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class Matrix : IMatrix, ICloneable<IMatrix>
    {
	/// <summary>
	/// A null list gives the identity (1, 0, 0, 1, 0, 0). A list of exactly six values is taken
	/// through slice. Any other length throws.
	/// </summary>
	public Matrix(global::System.Collections.Generic.List<double> values = null) {
		if ((values == null)) {
			this.values = new global::System.Collections.Generic.List<double>(){1, 0, 0, 1, 0, 0};
		}
		else {
			if ((values.Count == 6)) {
				this.values = values.slice<double>();
			}
			else {
				throw new RuntimeError(ErrorCode.Argument_IncorrectValue, values);
			}
		}
	}
	/// <summary>
	/// Computes current × operand and writes the result back. All six old values are read first
	/// because the later sets depend on entries the earlier sets overwrite. Example: current
	/// translate (1,0,0,1,10,0) times scale (2,0,0,2,0,0) gives (2,0,0,2,10,0), so (1,0) maps to
	/// (12,0): the point is scaled first, then shifted.
	/// </summary>
	private void emulateGraphics2DMatrix(double a, double b, double c, double d, double e, double f) {
		var a0 = values.get<double>(0);
		var a1 = values.get<double>(1);
		var a2 = values.get<double>(2);
		var a3 = values.get<double>(3);
		var a4 = values.get<double>(4);
		var a5 = values.get<double>(5);
		values.set<double>(0, (((a0 * a) + (a2 * b)))); 
		values.set<double>(1, (((a1 * a) + (a3 * b)))); 
		values.set<double>(2, (((a0 * c) + (a2 * d)))); 
		values.set<double>(3, (((a1 * c) + (a3 * d)))); 
		values.set<double>(4, (((a0 * e) + (a2 * f) + a4))); 
		values.set<double>(5, (((a1 * e) + (a3 * f) + a5)));
	}
	/// <summary>
	/// Passes the current list to the constructor, which rebuilds it through slice.
	/// </summary>
	public IMatrix clone() {
		return new global::GrapeCity.DataVisualization.Chart.Matrix(this.values);
	}
	private global::System.Collections.Generic.List<double> _values;
	public global::System.Collections.Generic.List<double> values {
		get {
			return this._values;
		}
		private set {
			this._values = value;
		}
	}
	/// <summary>
	/// Restores the identity in place on the existing list.
	/// </summary>
	public void reset() {
		this.values.set<double>(0, 1);
		this.values.set<double>(2, 0);
		this.values.set<double>(4, 0);
		this.values.set<double>(5, 0);
		this.values.set<double>(3, 1);
		this.values.set<double>(1, 0);
	}
	public IMatrix invert() {
		var a0 = values.get<double>(0);
		var a1 = values.get<double>(1);
		var a2 = values.get<double>(2);
		var a3 = values.get<double>(3);
		var a4 = values.get<double>(4);
		var a5 = values.get<double>(5);
		// A zero determinant means the transform cannot be undone, so null is returned instead of
		// throwing, and callers must check for it.
		var determinant = (((a0 * a3) - (a1 * a2)));
		if ((determinant == 0)) {
			return null;
		}
		determinant = (1 / determinant);
		// Example: the translation (1,0,0,1,10,20) has determinant 1 and inverts to
		// (1,0,0,1,-10,-20).
		return new global::GrapeCity.DataVisualization.Chart.Matrix(new global::System.Collections.Generic.List<double>(){a3 * determinant, ((0 - a1)) * determinant, ((0 - a2)) * determinant, a0 * determinant, ((a2 * a5) - (a3 * a4)) * determinant, ((a1 * a4) - (a0 * a5)) * determinant});
	}
	/// <summary>
	/// A null argument leaves the matrix unchanged.
	/// </summary>
	public void transform(global::GrapeCity.DataVisualization.Chart.IMatrix matrix) {
		if ((matrix != null)) {
			var m = matrix.values;
			this.emulateGraphics2DMatrix(m.get<double>(0), m.get<double>(1), m.get<double>(2), m.get<double>(3), m.get<double>(4), m.get<double>(5));
		}
	}
	public void translate(double offsetX, double? offsetY = null) {
		// A missing offsetY counts as 0, so translate(5) shifts along x only.
		var offsetY_ = _Utility._toNonNullNumber(offsetY, 0);
		if (!global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(offsetX) && !global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(offsetY_)) {
		}
		else {
			throw new AssertError(ErrorCode.Argument_IncorrectValue, offsetX, offsetY);
		}
		this.emulateGraphics2DMatrix(1, 0, 0, 1, offsetX, offsetY_);
	}
	public void rotate(double angle, global::GrapeCity.DataVisualization.Chart.IPoint center = null) {
		if (global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(angle)) {
			throw new AssertError(ErrorCode.Argument_IncorrectValue, angle);
		}
		// With no center, the rotation is about the origin. The e and f terms keep the center
		// fixed. Example: center (1,0) and angle π/2 give cos 0, sin 1, e 1 and f -1, so (1,0)
		// still maps to (1,0).
		double centerX = (center == null) ? 0 : center.x;
		double centerY = (center == null) ? 0 : center.y;
		double cos = global::GrapeCity.DataVisualization.TypeScript.Math.cos(angle);
		double sin = global::GrapeCity.DataVisualization.TypeScript.Math.sin(angle);
		this.emulateGraphics2DMatrix(cos, sin, -sin, cos, (1 - cos) * centerX + centerY * sin, (1 - cos) * centerY - centerX * sin);
	}
	public void scale(double scaleX, double? scaleY = null) {
		// A missing scaleY takes scaleX, so scale(2) scales both axes evenly.
		var scaleY_ = _Utility._toNonNullNumber(scaleY, scaleX);
		if (!global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(scaleX) && !global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(scaleY_)) {
		}
		else {
			throw new AssertError(ErrorCode.Argument_IncorrectValue, scaleX, scaleY);
		}
		this.emulateGraphics2DMatrix(scaleX, 0, 0, scaleY_, 0, 0);
	}
	public void skew(double skewX, double skewY) {
		// Unlike translate and scale, a NaN input here returns silently and does not throw.
		if (!global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(skewX) && !global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(skewY)) {
		}
		else {
			return;
		}
		// tan(skewY) goes to b, so y shifts with x. tan(skewX) goes to c, so x shifts with y.
		this.emulateGraphics2DMatrix(1, global::GrapeCity.DataVisualization.TypeScript.Math.tan(skewY), global::GrapeCity.DataVisualization.TypeScript.Math.tan(skewX), 1, 0, 0);
	}
	public void skewX(double angle) {
		this.skew(angle, 0);
	}
	public void skewY(double angle) {
		this.skew(0, angle);
	}
	public void shear(double shearX, double shearY) {
		if (!global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(shearX) && !global::GrapeCity.DataVisualization.TypeScript.Functions.isNaN(shearY)) {
		}
		else {
			return;
		}
		// Uses the raw factors instead of the tangents that skew uses.
		this.emulateGraphics2DMatrix(1, shearY, shearX, 1, 0, 0);
	}
	public global::GrapeCity.DataVisualization.Chart.IPoint transformPoint(double x, double y, global::GrapeCity.DataVisualization.Chart.IPoint output = null) {
		// When output is supplied, its x and y are overwritten and that same object is returned.
		if ((output == null)) {
			output = global::GrapeCity.DataVisualization.Chart.DrawingFactory.buildPoint(0, 0);
		}
		output.x = (((values.get<double>(0) * x) + (values.get<double>(2) * y) + values.get<double>(4)));
		output.y = (((values.get<double>(1) * x) + (values.get<double>(3) * y) + values.get<double>(5)));
		return output;
	}
    }
}
