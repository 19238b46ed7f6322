/*
 * A mutable holder for where an annotation attaches: a point and two pairs of direction vectors,
 * xDir/yDir and xOffsetDir/yOffsetDir. The constructor stores each argument, and the agents below
 * then overwrite single properties as they refine the result.
 */
namespace GrapeCity.DataVisualization.Chart {
	public class PointAttachInfo {
		IPoint _point;

		public IPoint point {
			get { return this._point; }
			set { this._point = value; }
		}
		IVector2d _xDir;

		public IVector2d xDir {
			get { return this._xDir; }
			set { this._xDir = value; }
		}
		IVector2d _yDir;

		public IVector2d yDir {
			get { return this._yDir; }
			set { this._yDir = value; }
		}
		IVector2d _xOffsetDir;

		public IVector2d xOffsetDir {
			get { return this._xOffsetDir; }
			set { this._xOffsetDir = value; }
		}
		IVector2d _yOffsetDir;

		public IVector2d yOffsetDir {
			get { return this._yOffsetDir; }
			set { this._yOffsetDir = value; }
		}

		/// <summary>
		/// The assignment order differs from the parameter order, which has no effect because each
		/// setter only stores its value.
		/// </summary>
		public PointAttachInfo(IPoint point, IVector2d xDir, IVector2d yDir, IVector2d xOffsetDir, IVector2d yOffsetDir) {
			this.point = point;
			this .yOffsetDir = yOffsetDir;
			this.xDir = xDir;
			this.xOffsetDir = xOffsetDir;
			this .yDir = yDir;
		}
	}
}
