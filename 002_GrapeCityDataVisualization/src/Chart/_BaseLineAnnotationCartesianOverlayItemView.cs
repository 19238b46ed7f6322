/*
 * Models a straight-line annotation item between two coordinate points on a cartesian chart. Each
 * endpoint is worked out when read: a "start" or "end" property that parses wins, and otherwise
 * the value stored by _setStart or _setEnd is used. The string accessors, the x/y lists, the
 * axis-range visibility check and the ILineCoordinateValues answer from queryInterface all use
 * these endpoints. The constructor binds an attachment manager holding one cartesian line agent
 * under the "xValueProvider" key.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ILineCoordinateValues, ILineOverlayItemModel where TOption : class, IAnnotationOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IWithDefinition<TDefinition>, IWithOption<TOption>, IAnnotationCartesianOverlayView
	{
		/// <summary>
		/// Fallback start point, used when no parsable "start" property exists; it stays null until
		/// a _setStart call succeeds.
		/// </summary>
		private ICoordinateValue? _innerStart;
		private ICoordinateValue? _innerEnd;
		public _BaseLineAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
		{
			_AttachmentAgentManager _attachmentAgentManager = this._getAttachmentAgentManager();
			this._bindAttachmentManager(_attachmentAgentManager, "xValueProvider");
		}

		protected override string _createIdentityContent()
		{
			// Hashes a type tag, the owner id and the owner's item count at call time, so items
			// created at different counts get different identities; e.g. owner id "a" holding 2
			// items hashes "BaseLineAnnotationCartesianOverlayItemViewa2".
			return _Utility._hashCode("BaseLineAnnotationCartesianOverlayItemView" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count.ToString());
		}

		// _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		public void _setStart(string? value)
		{
			// A value that does not parse leaves the previous start in place instead of clearing
			// it.
			ICoordinateValue? coordinateValue = _AnnotationLib._parseCoordinateValue(value);
			if (coordinateValue != null)
			{
				this._innerStart = coordinateValue;
			}
		}

		// _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		public void _setEnd(string? value)
		{
			ICoordinateValue other = _AnnotationLib._parseCoordinateValue(value);
			if (other != null)
			{
				this._innerEnd = other;
			}
		}
		
		// _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		public ICoordinateValue? _start()
		{
			// A "start" property that parses overrides the stored start; one that is present but
			// does not parse falls through to _innerStart.
			object? propertyValue = this._innerProperty("start", null, false);
			if (propertyValue != null)
			{
				ICoordinateValue? result = _AnnotationLib._parseCoordinateValue(_AnyTypeUtility._toStringOrNull(propertyValue));
				if (result != null)
				{
					return result;
				}
			}
			return this._innerStart;
		}

		// _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		public ICoordinateValue? _end()
		{
			object? propertyValue = this._innerProperty("end", null, false);
			if (propertyValue != null)
			{
				ICoordinateValue? result = _AnnotationLib._parseCoordinateValue(_AnyTypeUtility._toStringOrNull(propertyValue));
				if (result != null)
				{
					return result;
				}
			}
			return this._innerEnd;
		}

		// _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		public string? start
		{
			get
			{
				ICoordinateValue? coordinateValue = this._start();
				if (coordinateValue != null)
				{
					return coordinateValue._toString();
				}
				return null;
			}
		}

		// _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		public string? end
		{
			get
			{
				ICoordinateValue? coordinateValue = this._end();
				if (coordinateValue != null)
				{
					return coordinateValue._toString();
				}
				return null;
			}
		}

		// _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		public _AttachmentAgentManager _getAttachmentAgentManager()
		{
			// The manager gets one agent, built from the owning cartesian group view.
			_AttachmentAgent[] agts = new _AttachmentAgent[1];
			agts[0] = new _CartesianCoordinateLineAttachmentAgent(this._overlayGroupView._getCartesianGroupView());
			return new _AttachmentAgentManager(agts);
		}

		public override List<double>? _xs()
		{
			// Returns [start.x, end.x] only when both endpoints resolve, otherwise null; _ys
			// follows the same rule for y.
			if (this._start() != null)
			{
				if (this._end() != null)
				{
					List<double> values = new List<double>
					{
						this._start()!.x,
						this._end()!.x
					};
					return values;
				}
			}
			return null;
		}

		public override List<double>? _ys()
		{
			if (this._start() != null)
			{
				if (this._end() != null)
				{
					List<double> values = new List<double>
					{
						this._start()!.y,
						this._end()!.y
					};
					return values;
				}
			}
			return null;
		}

		public override bool _isVisible()
		{
			ICoordinateValue coordinateValue = this._start();
			ICoordinateValue coordinateValue2 = this._end();
			// The item is hidden when both endpoints exist and any one of the four coordinates
			// lies outside its axis range; when an endpoint is missing, the base class decides.
			if ((coordinateValue != null && coordinateValue2 != null) && (this._isValueOutOfXAxisRange(coordinateValue.x) || this._isValueOutOfXAxisRange(coordinateValue2.x) || (this._isValueOutOfYAxisRange(coordinateValue.y) || this._isValueOutOfYAxisRange(coordinateValue2.y))))
			{
				return false;
			}
			return base._isVisible();
		}

		public override IQueryInterface? queryInterface(string name)
		{
			if (name == "ILineCoordinateValues")
			{
				// The line coordinates are exposed only in the "xValueProvider" binding state, the
				// key the constructor binds, and only when both endpoints exist; every other case
				// goes to the base class.
				if (this.bindStateType == "xValueProvider")
				{
					if (this._start() != null)
					{
						if (this._end() != null)
						{
							return this;
						}
					}
				}
			}
			return base.queryInterface(name);
		}
	}
}
