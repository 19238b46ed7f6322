/*
 * Holds one attachment result: the anchor point plus a layout pair (xDir, yDir) and an offset pair
 * (xOffsetDir, yOffsetDir) of direction vectors. The agents create it with a null point and
 * horizontal/vertical defaults and then overwrite the properties. A point that stays null means no
 * position could be worked out.
 */
namespace GrapeCity.DataVisualization.Chart {
	public class _PointAttachInfo {
		private IPoint _point;
		public IPoint point {
			get {
				return this._point;
			}

			set {
				this._point = value;
			}
		}

		private IVector2d _xDir;
		public IVector2d xDir {
			get {
				return this._xDir;
			}

			set {
				this._xDir = value;
			}
		}

		private IVector2d _yDir;
		public IVector2d yDir {
			get {
				return this._yDir;
			}

			set {
				this._yDir = value;
			}
		}

		private IVector2d _xOffsetDir;
		public IVector2d xOffsetDir {
			get {
				return this._xOffsetDir;
			}

			set {
				this._xOffsetDir = value;
			}
		}

		private IVector2d _yOffsetDir;
		public IVector2d yOffsetDir {
			get {
				return this._yOffsetDir;
			}

			set {
				this._yOffsetDir = value;
			}
		}

		public _PointAttachInfo(IPoint point, IVector2d xDir, IVector2d yDir, IVector2d xOffsetDir, IVector2d yOffsetDir) {
			this.point = point;
			this.xDir = xDir;
			this.yDir = yDir;
			this.xOffsetDir = xOffsetDir;
			this.yOffsetDir = yOffsetDir;
		}

	}
}
