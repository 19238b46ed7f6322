using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.CandleStick;
using GrapeCity.DataVisualization.Chart.Web;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DvViewUtility
    {
        public static IControlAsOwnerModel _getControlAsOwnerModel(IDvView view)
        {
            return view.queryInterface("controlAsOwnerModel") as IControlAsOwnerModel;
        }

        public static IControl _control(IDvView view)
        {
            IControlAsOwnerModel controlAsOwnerModel = _getControlAsOwnerModel(view);
            if (controlAsOwnerModel != null)
            {
                return controlAsOwnerModel._getControl();
            }
            return null;
        }

        public static IRender _render(IDvView view)
        {
            IControl control = _control(view);
            if (control == null)
            {
                return null;
            }
            ISurfaceRender surfaceRender = control._getSurfaceRender();
            if (surfaceRender != null)
            {
                return surfaceRender._render();
            }
            return null;
        }
    }

    public class _PlotAreaLayout
    {
        private readonly IPlotAreaLayoutOption _option;

        public _PlotAreaLayout(IPlotAreaLayoutOption option)
        {
            this._option = option;
        }

        public void _analyse(List<IPlotAreaView> plotAreaViews, IRectangle rectangle)
        {
            if (plotAreaViews.Count < 0)
            {
                return;
            }
            int num = 0;
            int num2 = 0;
            foreach (IPlotAreaView item in plotAreaViews)
            {
                IPlotAreaOption plotAreaOption = item._getDefinition()._plotAreaOption;
                int? column = plotAreaOption.column;
                int valueOrDefault = (column ?? 0);
                column = plotAreaOption.row;
                int num3 = (column ?? 0);
                num2 = ((num2 > valueOrDefault) ? num2 : valueOrDefault);
                num = ((num > num3) ? num : num3);
            }
            num++;
            num2++;
            IPlotAreaLayoutOption pAreaLayoutOption = _option;
            List<IValueOption> widthArr = ((pAreaLayoutOption != null && pAreaLayoutOption.columnWidths != null) ? pAreaLayoutOption.columnWidths : new List<IValueOption>());
            List<IValueOption> heightArr = ((pAreaLayoutOption != null && pAreaLayoutOption.rowHeights != null) ? pAreaLayoutOption.rowHeights : new List<IValueOption>());
            List<double> widthArr2 = this._layoutArray(rectangle.width, num2, widthArr);
            List<double> heightArr2 = this._layoutArray(rectangle.height, num, heightArr);
            foreach (IPlotAreaView item2 in plotAreaViews)
            {
                IPlotAreaOption plotAreaOption2 = item2._getDefinition()._plotAreaOption;
                int? column2 = plotAreaOption2.column;
                int num4 = (column2 ?? 0);
                column2 = plotAreaOption2.row;
                int num5 = (column2 ?? 0);
                double num6 = 0.0;
                for (int i = 0; i < widthArr2.Count; i++)
                {
                    double num7 = ArrayExtension.@get<double>(widthArr2, i);
                    num6 += ((i < num4) ? num7 : 0.0);
                }
                double num8 = 0.0;
                for (int j = 0; j < heightArr2.Count; j++)
                {
                    double num9 = ArrayExtension.@get<double>(heightArr2, j);
                    num8 += ((j < num5) ? num9 : 0.0);
                }
                double left = rectangle.left + num6;
                double top = rectangle.top + num8;
                column2 = plotAreaOption2.column;
                double? num10 = column2.HasValue ? (double?)column2.GetValueOrDefault() : null;
                double width = ArrayExtension.@get<double>(widthArr2, num10);
                column2 = plotAreaOption2.row;
                double? num12 = column2.HasValue ? (double?)column2.GetValueOrDefault() : null;
                item2._setRectangle(DrawingFactory.buildRectangle(left, top, width, ArrayExtension.@get<double>(heightArr2, num12)));
            }
        }

        private List<double> _layoutArray(double a, int b, List<IValueOption> c)
        {
            double num = 0.0;
            double num2 = 0.0;
            List<double> list = new List<double>();
            bool flag = this._hasAuto(c);
            if (b == 1)
            {
                list.Add(a);
                return list;
            }
            for (int i = 0; i < b; i++)
            {
                IValueOption valueOption = null;
                if (i >= 0 && i < c.Count)
                {
                    valueOption = ArrayExtension.@get<IValueOption>(c, i);
                }
                if (!flag && i == 0)
                {
                    list.Add(0.0);
                    num2 += 1.0;
                    continue;
                }
                if (valueOption == null)
                {
                    list.Add(0.0);
                    num2 += 1.0;
                }
                else if (valueOption.type == DataType.Number)
                {
                    list.Add((double)valueOption.value);
                    num += (double)valueOption.value;
                }
                else if (valueOption.type == DataType.AutoRatio)
                {
                    list.Add(0.0);
                    num2 += (double)valueOption.value;
                }
            }
            double num3 = (a - num) / num2;
            for (int i = 0; i < b; i++)
            {
                IValueOption valueOption2 = null;
                if (i >= 0 && i < c.Count)
                {
                    valueOption2 = ArrayExtension.@get<IValueOption>(c, i);
                }
                if (!flag && i == 0)
                {
                    ArrayExtension.@set<double>(list, i, num3);
                    continue;
                }
                if (valueOption2 == null)
                {
                    ArrayExtension.@set<double>(list, i, num3);
                }
                else if (valueOption2.type == DataType.Number)
                {
                    ArrayExtension.@set<double>(list, i, (double)valueOption2.value);
                }
                else
                {
                    ArrayExtension.@set<double>(list, i, num3 * (double)valueOption2.value);
                }
            }
            return list;
        }

        private bool _hasAuto(List<IValueOption> a)
        {
            int num = 0;
            foreach (IValueOption item in a)
            {
                if (item != null && item.type == DataType.Number)
                {
                    num += 1;
                }
            }
            if (num == a.Count && a.Count >= 1)
            {
                return false;
            }
            return true;
        }
    }

    public class _FooterView : _RectangleView<IDvView>, IFooterView, IView, IQueryInterface, IRectangleView, IRectangleLayoutView, IViewWithHitTest, IRectangleViewMetrics, IHeaderFooterModel, IViewModel, IModel, IShapeModel
    {
        private ITextView _cachedTextView;

        private IStyle _cachedTextStyle;

        protected readonly IFooterOption _option;

        public _FooterView(IDvView ownerView, IFooterOption option) : base(ownerView)
        {
            this._option = option;
        }

        protected IConfigOption _getDvConfigOption()
        {
            return _owner._getDvDefinition()._dvConfigOption;
        }

        public IShape _shape()
        {
            return new _RectangleShape(_getRectangle().center.x, _getRectangle().center.y, _getRectangle().width, _getRectangle().height, 0.0);
        }

        private string _getTitle()
        {
            return _option.title;
        }

        protected override string _getClassName()
        {
            return _FooterView._ClassName;
        }

        public TextOverflow _textOverflow()
        {
            TextOverflow? result = ((_option.textStyle != null) ? _option.textStyle.overflow : null);
            if (!result.HasValue && _getDvConfigOption().textStyle != null)
            {
                result = _getDvConfigOption().textStyle.overflow;
            }
            return _EnumExtension._toNonNullEnum<TextOverflow>(result, TextOverflow.Wrap);
        }

        private HAlign? _getTextAlignment()
        {
            HAlign? result = ((_option.textStyle != null) ? _option.textStyle.alignment : null);
            if (!result.HasValue && _getDvConfigOption().textStyle != null)
            {
                result = _getDvConfigOption().textStyle.alignment;
            }
            return result;
        }

        private IStyle _getTextStyle()
        {
            if (_cachedTextStyle == null)
            {
                IStyle result = _StyleUtility._buildStyle();
                _OptionUtility._applyTextStyleOption(result, _getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(result, _option.textStyle);
                _cachedTextStyle = result;
            }
            return _cachedTextStyle;
        }

        protected ITextView _textView()
        {
            if (_cachedTextView == null)
            {
                _cachedTextView = new _TextView(this, this._getTitle(), this._textOverflow(), _option.padding, _option.hAlign, _option.vAlign, this._getTextStyle(), null, this._getTextAlignment(), null);
            }
            return _cachedTextView;
        }

        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            double num = suggestedSize.width;
            bool flag = false;
            IValueOption width = _option.width;
            if (width != null)
            {
                if (width.type == DataType.Constants)
                {
                    if (_EnumExtension._equalWithEnum<HeaderFooterWidthOptionType>(width.value, HeaderFooterWidthOptionType.auto))
                    {
                        num = double.MaxValue;
                        flag = true;
                    }
                }
                else if (width.type == DataType.Number)
                {
                    num = (double)width.value;
                }
                else if (width.type == DataType.Ratio)
                {
                    num = (double)width.value * suggestedSize.width;
                }
            }
            double num2 = suggestedSize.height;
            double num3 = double.MaxValue;
            bool flag2 = false;
            IValueOption height = _option.height;
            IValueOption maxHeight = _option.maxHeight;
            if (maxHeight == null && height != null)
            {
                if (height.type == DataType.Ratio)
                {
                    num2 = (double)height.value * suggestedSize.height;
                    flag2 = true;
                }
                else if (height.type == DataType.Number)
                {
                    num2 = (double)height.value;
                    flag2 = true;
                }
            }
            else if (maxHeight != null)
            {
                if (maxHeight.type == DataType.Ratio)
                {
                    num2 = num3 = ((double)maxHeight.value * suggestedSize.height);
                }
                else if (maxHeight.type == DataType.Number)
                {
                    num2 = num3 = (double)maxHeight.value;
                }
            }
            IRectangleViewMetricsResult rectangleViewMetricsResult = base._measure(render, DrawingFactory.buildSize(num, num2));
            if (!flag)
            {
                rectangleViewMetricsResult._size.width = num;
            }
            if (rectangleViewMetricsResult._size.height > num3)
            {
                rectangleViewMetricsResult._size.height = num3;
            }
            else if (flag2)
            {
                rectangleViewMetricsResult._size.height = num2;
            }
            return rectangleViewMetricsResult;
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            return _textView()._measure(render, suggestedSize);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _textView()._layout(render, rectangle, context);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            IRectangle rectangle2 = _getRectangle().clone();
            IClippingRegion clippingRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion((double?)rectangle2.left, (double?)rectangle2.top, (double?)rectangle2.width, (double?)rectangle2.height);
            if (_zLevel != context._currentZLevel)
            {
                _textView()._render(render, context);
                return;
            }
            render.drawGroup(null, clippingRegion, null, (IRender a) => _textView()._render(a, context));
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            IRectangle rectangle = _getRectangle();
            if (rectangle != null && rectangle.contains(point))
            {
                IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.Text, null);
                if (prediction != null && !prediction.predicate(hitTestResult))
                {
                    return null;
                }
                return hitTestResult;
            }
            return base._hitTest(point, currentZLevel, prediction);
        }

        protected override IStyle _getStyle()
        {
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle();
                _StyleUtility._applyFill(_style, _CssColor._none());
                _StyleUtility._applyStyle(_style, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(_style, _getDvConfigOption().style);
                _OptionUtility._applyStyleOption(_style, _option.style);
            }
            return _style;
        }

        public string title
        {
            get
            {
                return this._getTitle();
            }
        }

        public List<IShape> shapes
        {
            get
            {
                return new List<IShape>
                {
                    this._shape()
                };
            }
        }

        public ElementType type
        {
            get
            {
                return ElementType.Text;
            }
        }

        public IViewModel parent
        {
            get
            {
                return _ViewUtility._findViewModel(this._owner);
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "footerView" || name == "headerFooterModel" || name == "viewModel" || name == "shape" || name == "styleModel")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
