// Copies kept out of the build, moved unchanged from DataLabelView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Holds the data labels added to one plot view and exposes the definition it was built from
	/// and an overlapping-labels value.
	/// </summary>
	public interface IDataLabelContainerView : IPlotAdditionView, IView, IQueryInterface, IIdentityView, IWithLabelViewTraversal
	{
		IDataLabelDefinition _getDataLabelDefinition();

		OverlappingLabels _getOverlappingLabels();
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDataLabelContent
	{
		string text { get; }
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDataLabelModel : IViewModel, IModel, IQueryInterface
	{
		string text { get; }
		bool visible { get; set; }
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Combines a label's text style with a second style into a single style. The builder below
	/// makes one such policy per data label view.
	/// </summary>
	public interface IDataLabelTextStylePolicy
	{
		IStyle _buildTextStyle(IStyle textStyle, IStyle style);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDataLabelTextStylePolicyBuilder : IQueryInterface
	{
		IDataLabelTextStylePolicy _buildDataLabelTextStylePolicy(IDataLabelView dataLabel);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDataLabelView : IOverlapLabelView
	{
		void _layoutLabel(IRender render, IRenderContext context);

		_RectangleShape _rectangleShape();
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Label view whose visibility and style can be changed after creation, with a separate flag
	/// saying whether overlap has already been checked for it.
	/// </summary>
	public interface IOverlapLabelView : ILabelView
	{
		bool _overlapChecked { get; set; }
		bool visible { get; set; }
		IStyle style { get; set; }
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Renders a whole list of label views in one call rather than each label on its own.
	/// </summary>
	public interface IDataLabelsRender
	{
        void _render(IRender render, List<IDataLabelView> labels, IRenderContext context);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDataLabelFrameBuilder
	{
		GeneralPointDataLabelFrame _build();
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Data label tied to a single point view, with its own layout inside a given rectangle.
	/// </summary>
	public interface IDataPointLabelView : IDataLabelView
	{
		IPointView _getPointView();

		void _layout(IRender render, IRectangle rectangle, IRenderContext context);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface ISupportTranslateLabelView : ILabelView
	{
		ITransformInfo _getTransformInfo();
	}
}
