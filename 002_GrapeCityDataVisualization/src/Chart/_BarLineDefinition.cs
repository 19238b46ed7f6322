using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart{/// <summary>
///定义类
///<para>柱线配置信息</para></summary>
public class _BarLineDefinition:_BaseOverlayDefinition<IBarLineOverlayOption>,IBarLineDefinition
{public _BarLineDefinition(IPlotDefinition plotDefinition,IBarLineOverlayOption option):base(plotDefinition,option,_EnumExtension.
_toNonNullEnum(option.display,OverlayDisplay.Front))
{}
/// <summary>
/// SOLDENIX.DataVisualization.Chart._BarLineDefinition的方法
/// <para>获取类型为SOLDENIX.DataVisualization.Options.IBarLineOverlayOption的值</para></summary>
public IBarLineOverlayOption _getBarLineOverlayOption() {return this.@_option;}
/// <summary>
/// SOLDENIX.DataVisualization.Chart._BarLineDefinition的方法
/// <para>构建覆盖图视图</para></summary>
public override IOverlayView? _buildOverlayView(IPlotView plotView) {if(this._option.type=="barline"){if(plotView is ICartesianPlotView){if(plotView is IBarCartesianPlotView){var cartesianPlotView=plotView as IBarCartesianPlotView;if(cartesianPlotView!._getCartesianPlotDataModel()is ICartesianCategoryPlotData){return new _BarLineCartesianOverlayView(cartesianPlotView!,this);}}}}return default;}}}
