/*
 * Overlay view for a reference band on a Cartesian plot. It orders the band's start and end values
 * and resolves the fill colour. It builds one band item per group view, choosing radial, polygonal
 * or rectangular item shapes from the plot's axis mode. Items are exposed as overlay item models,
 * and a range policy is built over this view; text plots get no band items.
 */
using System;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;


namespace GrapeCity.DataVisualization.Chart
{
	public class _ReferenceBandCartesianOverlayView : _CartesianOverlayView<ICartesianPlotView, IReferenceBandDefinition>, IReferenceBandCartesianOverlayView
	{

		public IReferenceBandDefinition _referenceBandOverlayDefinition()
		{
			return this._definition;
		}

		public double _start()
		{
			return this._startValue;
		}

		public double _end()
		{
			return this._endValue;
		}

		public IColor _fillColor()
		{
			return this._color;
		}

		private readonly double _startValue;
		private readonly double _endValue;
		private IColor _color;

		public _ReferenceBandCartesianOverlayView(ICartesianPlotView ownerView, IReferenceBandDefinition definition) :
			base(ownerView, definition)
		{
			IReferenceBandOverlayOption option = this._referenceBandOverlayDefinition()._getReferenceBandOverlayOption();
			// Ordering start and end keeps _start at or below _end; for example, start 8 and end 3
			// give 3 and 8.
			this._startValue = Math.min(option.start, option.end);
			this._endValue = Math.max(option.start, option.end);
		}

		public override void _initializeStyle()
		{
			IReferenceBandOverlayOption option = this._referenceBandOverlayDefinition()._getReferenceBandOverlayOption();
			// An explicit style fill wins; otherwise the view's own colour from _getColor is used.
			if ((option.style != null) && (option.style.fill != null))
			{
				this._color = _OptionUtility._colorFromOption(option.style.fill);
			}
			else
			{
				this._color = this._getColor();
			}
		}

		public override void _buildOverlayItemViews()
		{
			// The base build runs even for text plots, before the early return.
			base._buildOverlayItemViews();
			if (this._owner is ITextCartesianPlotView)
			{
				//Text提供的Plot不添加Overlay项。
				return;
			}
			// Each group view gets exactly one band item, appended in group order.
			foreach (var group in this._getGroupViews())
			{
				AxisMode axisMode = this._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
				IReferenceBandCartesianOverlayItemView item = this._buildOverlayArea(axisMode, this, group);
				this._itemViews().push(item);
			}
		}

		private IReferenceBandCartesianOverlayItemView _buildOverlayArea(AxisMode mode, IReferenceBandCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroup)
		{
			// Radial and Polygonal modes have their own item kinds; any other mode uses the
			// rectangular area item.
			if (mode == AxisMode.Radial)
			{
				return new _CartesianRadialAreaReferenceBandOverlayItemView(overlayView, overlayGroup);
			}
			else if (mode == AxisMode.Polygonal)
			{
				return new _CartesianPolygonalReferenceBandOverlayItemView(overlayView, overlayGroup);
			}
			else
			{
				return new _CartesianAreaReferenceBandOverlayItemView(overlayView, overlayGroup);
			}
		}

		/// <summary>
		/// Band bounds come from the option in the constructor, so there is no data to consume
		/// here.
		/// </summary>
		public override void useData()
		{
		}

		public List<IOverlayItemModel> overlayItems
		{
			get
			{
				// Each item view is converted by _toOverlayItemModel, keeping item order.
				return this._itemViews().slice().map(itemView => itemView._toOverlayItemModel());
			}
		}

		public IOverlayRangePolicy buildRangePolicy()
		{
			return new _CartesianReferenceBandOverlayRangePolicy(this);
		}

		public override IQueryInterface queryInterface(string name)
		{
			// This name resolves to this view; other names are answered by the base
			// implementation.
			if (name == "IReferenceBandCartesianOverlayView")
			{
				return this;
			}
			return base.queryInterface(name);
		}

	}
}
