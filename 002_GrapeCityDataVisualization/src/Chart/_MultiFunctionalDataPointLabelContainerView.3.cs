/*
 * Builds the label view for one data point as a frame that holds a label shape and is bound to an
 * attachment agent, and yields no label when any of these pieces is missing.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
public class _MultiFunctionalDataPointLabelContainerView<TOwnerView,TOption,TDefinition> : _BaseDataPointLabelContainerView<TOwnerView,TOption,TDefinition,IDataLabelView> where TOwnerView : class, IPlotView where TOption : class, IDataLabelOption where TDefinition : class,IDataLabelDefinition, IWithOption<TOption>
{
 public          _MultiFunctionalDataPointLabelContainerView(
     TOwnerView owner,
    TDefinition definition
) : base(owner,definition)
{}


 protected   override IDataLabelView _createDataPointLabelView(
     IPointView pointView
)
{
 var dataLabel = pointView._dataLabel();
if (dataLabel == null)
{
 return null;}

 // The `as` cast leaves option null when the point's text option is of another kind, and it is
 // passed on to the builders unchanged.
 var option = pointView._getTextOption() as IMultiFunctionalDataLabelOption;
 var frameBuilder = _DeafultDataLabelFrameBuilder._getBuilder(pointView, option);
var frame = frameBuilder._build();
if(frame != null)
{
var shapePrototype = _MultiFunctionalLabelShapeBuilder._build(dataLabel, option, this._buildTextStyle(option));
var agent = _MultiFunctionalDataLabelAttachmentAgentBuilder._build(pointView, option);
// If either piece fails, the half-built frame is dropped and the point shows no label.
if(shapePrototype == null || agent == null)
{
 return null;}
frame._setContent(shapePrototype);
frame._bind(agent);
}
 return frame;}}}
