/*
 * Couples an owner with its horizontal and vertical scrollbars. Construction subscribes five mouse
 * events on the owner's view, routing them to _handleEvents, then asks the owner for both
 * scrollbars and wires each one's scroll callback to call the owner's _scrollTo with both current
 * positions. _activate and _deactivate switch the bars on or off and refresh them, and dispose
 * releases the bars and removes the event subscriptions.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public partial class _ScrollableContainer : IScrollableContainer, IDisposable
	{
		/// <summary>
		/// One thickness serves as both the vertical scrollbar's width and the horizontal
		/// scrollbar's height.
		/// </summary>
		public const double VSCROLLBAR_WIDTH_OR_HSCROLLBAR_HEIGHT = 11;

		private IScrollbar _hscrollbar;
		private IScrollbar _vscrollbar;
		/// <summary>
		/// Kept so dispose can unsubscribe; stays null when the owner has no view or no event
		/// handler proxy.
		/// </summary>
		private Dictionary<string, IEventListener> _subscriptionHandlers;

		public IScrollableContainerOwner _owner { get; private set; }

		public _ScrollableContainer(IScrollableContainerOwner owner)
		{
			_owner = owner;

			this._subscribeMouseEvents();
			this._createScrollbars();
		}

		private void _subscribeMouseEvents()
		{
			var scrollableViewModel = _ViewUtility._dvView(_owner);
			if (scrollableViewModel != null)
			{
				var elementEventHandlerProxy = _DvViewUtility._elementEventHandlerProxy(scrollableViewModel);
				if (elementEventHandlerProxy != null)
				{
					var mouseEvents = new List<string> { Events.MOUSE_ENTER, Events.MOUSE_LEAVE, Events.MOUSE_DOWN, Events.MOUSE_UP, Events.MOUSE_MOVE };

					void OnScrollEvent(IMotionEvent args)
					{
						this._handleEvents(args);
					}

					this._subscriptionHandlers = elementEventHandlerProxy._subscribeEvents(mouseEvents, OnScrollEvent);
				}
			}
		}

		private void _createScrollbars()
		{
			this._hscrollbar = this._owner._createScrollbar(Orientation.Horizontal);
			if (this._hscrollbar != null)
			{
				// The other bar's value is read when the callback runs, or 0 when that bar is
				// absent: moving the horizontal bar to 40 with the vertical at 15 calls
				// _scrollTo(40, 15). The second argument is not used.
				this._hscrollbar._scrollCallback = (double v, double big) =>
				{
					double vValue = this._vscrollbar != null ? this._vscrollbar._value : 0;
					this._owner._scrollTo(v, vValue);
				};
			}

			this._vscrollbar = this._owner._createScrollbar(Orientation.Vertical);
			if (this._vscrollbar != null)
			{
				this._vscrollbar._scrollCallback = (double v, double big) =>
				{
					double hValue = this._hscrollbar != null ? this._hscrollbar._value : 0;
					this._owner._scrollTo(hValue, v);
				};
			}
		}

		public IScrollbar _hScrollbar => _hscrollbar;

		public IScrollbar _vScrollbar => _vscrollbar;

		/// <summary>
		/// Returns true if at least one bar went from inactive to active; bars that are already
		/// active are left alone and not refreshed.
		/// </summary>
		public bool _activate()
		{
			bool result = false;

			if (_hscrollbar != null)
			{
				if (!_hscrollbar._isActive)
				{
					_hscrollbar._isActive = true;
					_hscrollbar._refresh();

					result = true;
				}
			}

			if (_vscrollbar != null)
			{
				if (!_vscrollbar._isActive)
				{
					_vscrollbar._isActive = true;
					_vscrollbar._refresh();

					result = true;
				}
			}

			return result;
		}

		public void _deactivate()
		{
			if (this._hscrollbar != null)
			{
				if (this._hscrollbar._isActive)
				{
					this._hscrollbar._isActive = false;
					this._hscrollbar._refresh();
				}
			}

			if (this._vscrollbar != null)
			{
				if (this._vscrollbar._isActive)
				{
					this._vscrollbar._isActive = false;
					this._vscrollbar._refresh();
				}
			}
		}

		/// <summary>
		/// Fields are set to null so a second dispose does nothing; the handlers are dropped even
		/// when no event handler proxy is found to unsubscribe them.
		/// </summary>
		public void dispose()
		{
			if (this._hscrollbar != null)
			{
				this._hscrollbar.dispose();
				this._hscrollbar = null;
			}

			if (this._vscrollbar != null)
			{
				this._vscrollbar.dispose();
				this._vscrollbar = null;
			}

			if (this._subscriptionHandlers != null)
			{
				var elementEventHandlerProxy = _DvViewUtility._elementEventHandlerProxy(_ViewUtility._dvView(this._owner));
				if (elementEventHandlerProxy != null)
				{
					elementEventHandlerProxy._unsubscribeEvents(this._subscriptionHandlers);
				}
				this._subscriptionHandlers = null;
			}
		}
	}
}
