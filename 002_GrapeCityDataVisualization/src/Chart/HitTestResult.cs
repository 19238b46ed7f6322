/*
 * Holds the outcome of a hit test: the tested point, the view model that was hit, and an optional
 * extra object. All three are set only in the constructor and are read-only to callers.
 */
using System;

namespace GrapeCity.DataVisualization.Chart {

	public class HitTestResult : IHitTestResult {
		public HitTestResult(IPoint point, IViewModel model, Object element, Options.ElementType type, Object addition = null) {
			this.point =point;
			this.model = model;
			// When the caller passes no extra object, addition stays null.
			this.addition = addition;
		}

		private IPoint _point;
		public IPoint point {
			get {
				return _point;
				}
			private set {
				_point = value;
				}
			}
    
		private IViewModel _model;
		public IViewModel model {
			get {
				return _model;
				}
			private set {
				_model = value;
				}
			}
		
		private Object _addition;
		public Object addition {
			get {
				return _addition;
				}
			private set {
				_addition = value;
				}
			}
		}

	}
