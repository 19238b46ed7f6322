// Copies kept out of the build, moved unchanged from LegendItemLayout.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
public class _LegendItemLayoutRect{private double widthValue;private double heightValue;private ILegendItemView viewValue;public double width{get { return this.widthValue; }set { this.widthValue = value; }}public double height{get { return this.heightValue; }set { this.heightValue = value; }}public ILegendItemView view{get { return this.viewValue; }set { this.viewValue = value; }}public _LegendItemLayoutRect( ISize size, ILegendItemView view ){ this.width = size.width; this.height = size.height;if( size.width < 0 ) { this.width = 0;} if( size.height < 0 ) { this.height = 0; }this.view = view;}}
}
