// Copies kept out of the build, moved unchanged from ErrorBarCartesianOverlayView.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

	// 显示图层
	public interface IErrorBarCartesianOverlayItemView : ICartesianOverlayItemView
	{
		/// <summary>
		/// Each item reaches back to the overlay view that owns it and to the Cartesian point view
		/// it is bound to.
		/// </summary>
		IErrorBarCartesianOverlayView _errorBarOverlayView();

		bool _filtered { get; set; }

		ICartesianPointView _pointView();

		bool _attached();

		IVariability _varibility();
		void _bindPointView();

		void _updateData(IVariability varibility);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IErrorBarXyCartesianOverlayItemView : IErrorBarCartesianOverlayItemView
	{
		/// <summary>
		/// Picks an axis view by a single flag that tells whether the Y-related axis is wanted.
		/// </summary>
		IAxisView _getAxisBy(bool isYRelated);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IErrorBarOverlayItemModel : IOverlayItemModel
	{
		/// <summary>
		/// Error amounts on the positive and negative side, each nullable and settable, while the
		/// orientation can only be read.
		/// </summary>
		double? positive { get; set; }
		double? negative { get; set; }
		ErrorBarOrientation orientation { get; }
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IErrorBarRadialCartesianOverlayItemView : IErrorBarCartesianOverlayItemView
	{
		/// <summary>
		/// Radial error bars expose separate shape prototypes for the plus side and the minus side.
		/// </summary>
		IShapePrototype _plus();
		IShapePrototype _minus();
	}
}
