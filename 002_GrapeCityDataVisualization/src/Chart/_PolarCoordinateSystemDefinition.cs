/*
 * Describes a polar coordinate system and creates the view that lays it out.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
public
class _PolarCoordinateSystemDefinition : _BaseCoordinateSystemDefinition, IPolarCoordinateSystemDefinition {
	public _PolarCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, Options.HAlign? hAlign, Options.VAlign? vAlign) : base(layoutDefinition, type, hAlign, vAlign) {
	}
	/// <summary>
	/// Each call builds a new polar view, owned by ownerView and bound to this definition.
	/// </summary>
	public override ICoordinateSystemView _createView(ILayoutView ownerView) {
		return new _PolarCoordinateSystemView<_PolarCoordinateSystemDefinition>(ownerView, this);
	}
	/// <summary>
	/// The new const hides the base _type, so _PolarCoordinateSystemDefinition._type yields Polar
	/// while the base constant is unchanged.
	/// </summary>
	public new const string _type = "Polar";
}
}
