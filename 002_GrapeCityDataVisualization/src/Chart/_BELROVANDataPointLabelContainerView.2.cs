/*
 * Builds, lays out and draws data labels for Cartesian and sunburst point views. Each point view
 * gets a label shape and a frame, and the frame is bound to attachment agents picked by the kind
 * of point view; unsupported kinds get no label. Layout runs the base layout first. It then
 * re-lays out outside labels that overshoot the inner plot area as if they were inside, and shifts
 * every label back into the plot outline. Last, it feeds the label list to a smart layouter that
 * is built once and cached. Drawing depends on that layout having run, since the Auto overlap mode
 * hands rendering to the cached layouter.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
public class _BELROVANDataPointLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, _BELROVANDataLabelFrame> where TOwnerView : class, IPlotView where TOption : class, GrapeCity.DataVisualization.Options.IGCESDataLabelOption where TDefinition : class, IDataLabelDefinition, Options.IWithOption<TOption>
{
/// <summary>
/// Stays null until the first _layoutContent call. Later layouts reuse the same instance and only
/// re-initialise it with the current labels.
/// </summary>
private IGCESLineSmartLayouter _smartLayouter;
public _BELROVANDataPointLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
{
}

/// <summary>
/// Returns null when the point has no label content, is neither Cartesian nor sunburst, yields no
/// frame, or matches no agent branch. For example, a Cartesian point that is not a symbol, radial
/// bar or bar view gets no label.
/// </summary>
protected override _BELROVANDataLabelFrame _createDataPointLabelView(IPointView pointView)
{
var shapePrototype = default(IGCESLabelShapePrototype);
var labelView = default(_BELROVANDataLabelFrame);
var content = pointView._dataLabel();
if (content == null)
{
    return null;
}

if (!(pointView is ICartesianPointView))
{
    if (!(pointView is ISunburstPointView))
    {
        return null;
    }
}

// The `as` cast gives null for text options that are not data-label options. The shape and frame
// helpers below read members from this option.
var dataLabelOption = pointView._getTextOption() as GrapeCity.DataVisualization.Options.IGCESDataLabelOption;

shapePrototype = this._createLabelShape(content, pointView, dataLabelOption);
labelView = this._createLabelFrame(pointView, shapePrototype, dataLabelOption);
if (labelView == null)
{
    return null;
}

IAttachmentAgentManager agent = null;
if(pointView is ICartesianPointView)
{
    // Symbol views get two agents, a symbol one and a rectangle one. The radial-bar test comes
    // before the plain bar test, so a view matching both gets the donut agent.
    if(pointView is ISymbolCartesianPointView)
    {
        agent = new _AttachmentAgentManager(new _AttachmentAgent[]{new _BelrovanCartesianSymbolPointAttachmentAgent<ISymbolCartesianPointView>(pointView as ISymbolCartesianPointView, dataLabelOption, shapePrototype), new _BelrovanRectangleViewPointAttachmentAgent<ISymbolCartesianPointView>(pointView as ISymbolCartesianPointView, dataLabelOption, shapePrototype)});
    }
    else if(pointView is IBarRadialCartesianPointView)
    {
        agent = new _AttachmentAgentManager(new _AttachmentAgent[]{new _BelrovanCartesianDonutPointViewAttachmentAgent<IBarRadialCartesianPointView>(pointView as IBarRadialCartesianPointView, dataLabelOption, shapePrototype)});
    }
    else if(pointView is IBarCartesianPointView)
    {
        agent = new _AttachmentAgentManager(new _AttachmentAgent[]{new _BelrovanRectangleViewPointAttachmentAgent<IBarCartesianPointView>((IBarCartesianPointView)pointView, dataLabelOption, shapePrototype)});
    }
}
else if(pointView is ISunburstPointView)
{
    agent = new _AttachmentAgentManager(new _AttachmentAgent[]{new _BelrovanSunburstDonutPointViewAttachmentAgent<ISunburstPointView>((ISunburstPointView)pointView, dataLabelOption, shapePrototype)});
}

if(shapePrototype == null || agent == null)
{
    return null;
}

labelView._bind(agent);
return labelView;
}

/// <summary>
/// Gives true only for Cartesian plot views whose axis mode is neither polygonal nor radial. Every
/// other plot view gives false.
/// </summary>
private bool _hasCartesianAxes(IPlotView plotView)
{
if (plotView is ICartesianPlotView)
{
    var axisMode = plotView._getPlotDefinition()._plotConfigOption.axisMode;
    switch (axisMode)
    {
        case Options.AxisMode.Polygonal:
        case Options.AxisMode.Radial:
            return false;
        default:
            return true;
    }
}

return false;
}

private void _adjustOverflowingLabels(IRender render, IPlotView plotView, List<_BELROVANDataLabelFrame> labelViews, IRenderContext context)
{
var boundingRectangle = default(IRectangle);
if (!this._hasCartesianAxes(plotView))
{
    return;
}
var outlineRectangle = context._innerPlotAreaRect;
if(outlineRectangle == null)
{
    return;
}

// Tolerance in pixels per side. Index 0 is used for the left edge with swapped axes and the top
// edge otherwise, index 1 for the right edge and index 2 for the bottom. Example: inner top 50 and
// label top 30 gives an overshoot of 20, which is over 18, so the label is flipped. A label top of
// 35 gives 15 and is left alone.
var array = new System.Collections.Generic.List<double>{18, 18, 18, 18};
// With swapped axes only horizontal overshoot (left/right) is tested. Otherwise only vertical
// overshoot (top/bottom) is tested.
var swapAxes = (plotView as ICartesianPlotView)._getSwapAxes();
foreach (var labelView in labelViews)
{
    // Only labels positioned outside are candidates. A label is flipped only when it overshoots the
    // inner plot area by more than the tolerance.
    if (labelView.option.position != Options.BELROVANPosition.Outside)
    {
        continue;
    }

    boundingRectangle = labelView._getBoundingRectangle();
    if (boundingRectangle == null)
    {
        continue;
    }

    var moveLabel = false;
    if (swapAxes)
    {
        if(outlineRectangle.left - boundingRectangle.left > array.@get(0))
        {
            moveLabel = true;
        }
        else if (boundingRectangle.right - outlineRectangle.right > array.@get(1))
        {
            moveLabel = true;
        }
    }
    else if(outlineRectangle.top - boundingRectangle.top > array.@get(0) || boundingRectangle.bottom - outlineRectangle.bottom > array.@get(2))
    {
        moveLabel = true;
    }
    if(!moveLabel)
    {
        continue;
    }

    ((IRotatableLabelShapePrototype)labelView._getContent())._position(Options.BELROVANPosition.Inside);
    // Lay the label out as if positioned inside, then restore outside on the shape. The geometry keeps
    // the inside placement while the shape still reports outside.
    labelView._layoutLabel(render, context);
    ((IRotatableLabelShapePrototype)labelView._getContent())._position(Options.BELROVANPosition.Outside);
}
}

/// <summary>
/// Moves each label by the smallest offset that brings its edges inside the plot outline rectangle,
/// not the inner plot area. The top edge wins over the bottom and the left over the right. Example:
/// outline top 10 and label top 4 gives dy = +6. Label right 210 against outline right 200 gives dx
/// = -10.
/// </summary>
private void _keepLabelsInPlotArea(IRender render, IPlotView plotView, List<_BELROVANDataLabelFrame> labelViews, IRenderContext context)
{
var num = default(double);
if (!this._hasCartesianAxes(plotView))
{
    return;
}
var plotAreaRect = (plotView as ICartesianPlotView)._getOutlineRectangle();
if (plotAreaRect == null)
{
    return;
}

foreach (var labelView in labelViews)
{
    var boundingRectangle = labelView._getBoundingRectangle();
    if (boundingRectangle == null)
    {
        continue;
    }

    var num2 = 0.0;
    // Both offsets are reset for every label, so a label already inside is translated by (0, 0).
    num = 0.0;

    switch (boundingRectangle.top < plotAreaRect.top)
    {
        case true:
            num = plotAreaRect.top - boundingRectangle.top;
            break;
        default:
            if (boundingRectangle.bottom > plotAreaRect.bottom)
            {
                num = plotAreaRect.bottom - boundingRectangle.bottom;
            }

            break;
    }

    if (boundingRectangle.left < plotAreaRect.left)
    {
        num2 = plotAreaRect.left - boundingRectangle.left;
    }
    else if (boundingRectangle.right > plotAreaRect.right)
    {
        num2 = plotAreaRect.right - boundingRectangle.right;
    }

    labelView._translate(num2, num);
}
}

/// <summary>
/// The frame carries the shape as its content. The x/y offsets are set only when option.offset
/// parses to a coordinate value, and the shape content is copied only when the option defines one.
/// </summary>
private _BELROVANDataLabelFrame _createLabelFrame(IPointView pointView, IGCESLabelShapePrototype shapePrototype, GrapeCity.DataVisualization.Options.IGCESDataLabelOption option)
{
var coordinateValue = default(GrapeCity.DataVisualization.Chart.ICoordinateValue);
var result = new _BELROVANDataLabelFrame(pointView, option);
result._setContent(shapePrototype);
coordinateValue = _AnnotationLib._parseCoordinateValue(option.offset);
switch (coordinateValue == null)
{
    case false:
        result.xOffset = coordinateValue.x;
        result.yOffset = coordinateValue.y;
        break;
}

switch (option.shape != null)
{
    case false:
        break;
    default:
        switch (option.shape.content != null)
        {
            case false:
                break;
            default:
                result.shape = option.shape.content;
                break;
        }
        break;
}
return result;
}

/// <summary>
/// Elements 0 and 1 of labelCenter and shapeScale are passed as the two arguments of the location
/// and scale setters. Each setter is applied only when its list is present. The option's position
/// is applied last.
/// </summary>
private IGCESLabelShapePrototype _createLabelShape(IDataLabelContent content, IPointView pointView, GrapeCity.DataVisualization.Options.IGCESDataLabelOption option)
{
var shape = new _BELROVANLabelShape(content.text, _buildTextStyle(option), _getTextAlignment(option));
shape.backgroundStyle = option.style;
switch (option.shape != null)
{
    case false:
        break;
    default:
        switch (option.shape.labelCenter != null)
        {
            case false:
                break;
            default:
                shape._setShapeLocation(option.shape.labelCenter.@get(0), option.shape.labelCenter.@get(1));
                break;
        }
        break;
}

switch (option.shape != null)
{
    case false:
        break;
    default:
        switch (option.shape.shapeScale != null)
        {
            case false:
                break;
            default:
                shape._setShapeScale(option.shape.shapeScale.@get(0), option.shape.shapeScale.@get(1));
                break;
        }
        break;
}
shape._position(option.position);
return shape;
}

private List<_BELROVANDataLabelFrame> _getLabelViews()
{
return _labelViews;
}

/// <summary>
/// Order matters here. Overflow flipping needs the base geometry, and clamping runs after it so
/// flipped labels are also pulled into the outline. The smart layouter then starts from the clamped
/// positions.
/// </summary>
protected override void _layoutContent(IRender render, IRenderContext context)
{
base._layoutContent(render, context);
this._adjustOverflowingLabels(render, (IPlotView)_owner, this._getLabelViews(), context);
this._keepLabelsInPlotArea(render, (IPlotView)_owner, this._getLabelViews(), context);
switch (_smartLayouter)
{
    case null:
        break;
    default:
        _smartLayouter._init(this._getLabelViews(), context);
        return;
}

// Built from the owner plot and the option on the first layout only.
_smartLayouter = _BELROVANSmartLayoutBuilder.build((IPlotView)_owner, (Options.IGCESDataLabelOption)_getOption());
_smartLayouter._init(this._getLabelViews(), context);
return;
}

/// <summary>
/// Nothing is drawn when the context turns label rendering off. This call needs _layoutContent to
/// have run first, because the Auto branch uses _smartLayouter, which is only assigned there.
/// </summary>
protected override void _drawView(IRender render, IRenderContext context)
{
var a = default(System.Action);
if (!context._renderLabel)
{
    return;
}

if (_getOption().overlappingLabels == Options.OverlappingLabels.Auto)
{
    a = () =>
    {
        this._renderLabels(render, context);
    };
    // In Auto mode the smart layouter decides placement and calls back into _renderLabels. No
    // overlap policy is applied on this path.
    _smartLayouter._layout(new ICallback(a), context);
    return;
}

// Other modes render directly with no overlap pass.
if (_getOption().overlappingLabels == Options.OverlappingLabels.Show || _getOption().overlappingLabels == Options.OverlappingLabels.Hide)
{
    _getOverlapPolicy()._applyOverlap(this);
}
this._renderLabels(render, context);
}

/// <summary>
/// Hide is mapped to Show, so both modes get the policy the base class builds for Show.
/// </summary>
protected override ILabelViewOverlapPolicy _createOverlapPolicy(GrapeCity.DataVisualization.Options.OverlappingLabels overlappingLabels)
{
if (overlappingLabels == Options.OverlappingLabels.Hide)
{
    overlappingLabels = Options.OverlappingLabels.Show;
}
return base._createOverlapPolicy(overlappingLabels);
}

/// <summary>
/// A label whose overlap flag is set is drawn only when the flag is false. A label with no flag is
/// always drawn.
/// </summary>
private void _renderLabels(IRender render, IRenderContext context)
{
var enumerator = this._getLabelViews().GetEnumerator();
while (enumerator.MoveNext())
{
    var labelView = enumerator.Current;

    if (labelView._getOverlap().HasValue)
    {
        if (!labelView._getOverlap().Value)
        {
            labelView._render(render, context);
        }

        continue;
    }

    labelView._render(render, context);
}
}

}
}
