using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseTextAnnotationCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    > : _BaseShapeAnnotationCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    >, ITextAnnotationCartesianOverlayItemView
        where TOption : class, ITextOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        private readonly List<IGroupedTextAnnotationCartesianOverlayItemView> _groupedItemViews = new List<IGroupedTextAnnotationCartesianOverlayItemView>();
        private readonly string _name;
        public _BaseTextAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, string groupName) : base(overlayView, overlayGroupView)
        {
            _name = groupName;
        }

        public string text { get { return _AnyTypeUtility._toStringOrNull(_innerProperty("text", _getOption().text)); } }

        private IStyle _internalTextStyle;
        private ITextStyleOption _textStyle;
        public ITextStyleOption textStyle
        {
            get
            {
                if (_textStyle == null)
                    _textStyle = new _TextStyleOption();
                return _textStyle;
            }
        }

        public List<IGroupedTextAnnotationCartesianOverlayItemView> _getGroupedViews()
        {
            return _groupedItemViews;
        }

        public string _groupName()
        {
            return _name;
        }

        public void _attach(IGroupedTextAnnotationCartesianOverlayItemView itemView)
        {
            if (itemView != null && _groupedItemViews.indexOf(itemView) == -1)
            {
                _groupedItemViews.push(itemView);
            }
        }

        public _AttachmentAgentManager _hostAttachmentManager()
        {
            return new _AttachmentAgentManager(
                new _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent(this));
        }

        /// ITextAnnotatioCartesianOverlayItemView

        public _PositionTextAnnotation _positionTextAnnotation()
        {
            return _annotation as _PositionTextAnnotation;
        }

        protected override IAnnotation _createAnnotation()
        {
            var textStyleOption = _getOption().textStyle;
            return new _PositionTextAnnotation(textStyleOption?.overflow, textStyleOption?.alignment)
            {
                position = _getOption().position,
                placement = _getOption().placement,
                rotate = _getOption().angle,
                fixedWidth = _getOption().width
            };
        }

        private IStyle _internalStyle()
        {
            if (_internalTextStyle == null)
            {
                _internalTextStyle = _StyleUtility._buildStyle(
                    null,
                    "12px",
                    null,
                    "#262626",
                    0,
                    null,
                    null);
                _OptionUtility._applyStyleOption(_internalTextStyle, _getOption().style);
            }
            return _internalTextStyle;
        }

        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            var Style = _StyleCloneMaker._styleCloneMaker._cloneOf(_internalStyle());

            Style.textFill = "#808080";

            Style.fontSize = "10px";

            _OptionUtility._applyTextStyleOption(Style, _getOption().textStyle);

            _OptionUtility._applyStyleOption(Style, _internalStyleOptionModel);

            _OptionUtility._applyTextStyleOption(Style, _textStyle);

            annotation._applyCustomStyle(Style);
        }
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var _annotation = annotation as _PositionTextAnnotation;

            var excelExpression = text;
            if (_OverlayExpression._isExcelExpression(excelExpression))
            {
                _annotation.text = _parseExcelExpression(excelExpression);
            }
            else
            {
                _annotation.text = _AnnotationLib._parseTextBoundValues(_getParentView(), excelExpression);
            }
        }
        protected override void _beforeAnnotationLayout()
        {
            _positionTextAnnotation().maxWidth = _owner._getCartesianPlotView()._rectangle().width;
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            _refreshConnectLineLayout(render, context);
        }
        private void _refreshConnectLineLayout(IRender render, IRenderContext context)
        {
            foreach (var item in _groupedItemViews)
            {
                item._layout(render, context);
            }

            var rect = _positionTextAnnotation()._toShape();
            if (rect == null) return;
            var outterBox = _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent._calcOutterBox(rect, _groupedItemViews);

            IPoint startPoint = outterBox.center;
            var template = _PositionRectangleAnnotation._createTemplateFrom(_positionTextAnnotation());
            template.width = outterBox.size.width;
            template.height = outterBox.size.height;
            template._layout(render, context);
            var templateRect = template._toShape();
            double dx = 0, dy = 0;

            var targetVector = _Vector2dFactory._buildVector(Math.cos(rect.angle), Math.sin(rect.angle));
            var temVector = _Vector2dFactory._buildVectorByTwoPoints(startPoint.x, startPoint.y, templateRect.center.x, templateRect.center.y);
            var ratio = temVector._dot(targetVector);
            var endPoint = _Vector2dUtility._endPoint(startPoint.x, startPoint.y, targetVector, ratio);
            dx = endPoint._x - startPoint.x;
            dy = endPoint._y - startPoint.y;

            if (dx != 0 || dy != 0)
            {
                ((IAnchoredTransformInfo)_positionTextAnnotation()._getMatrixTransformInfo()).translate(dx, dy);

                foreach (var item in _groupedItemViews)
                {
                    item._rectangleBoxTextSymbolAnnotation().__transformInfo().translate(dx, dy);
                }
            }
        }
        protected override object _getRuleActionObject(string overlayItemPropertyName)
        {
            if (overlayItemPropertyName == "textStyle")
            {
                return textStyle;
            }

            return base._getRuleActionObject(overlayItemPropertyName);
        }
    }

    public class _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent : _RectAttachmentAgent
    {
        private readonly ITextAnnotationCartesianOverlayItemView _hostView;
        private readonly List<IGroupedTextAnnotationCartesianOverlayItemView> _attachedViews;
        public override string _type()
        {
            return "CartesianCoordinatePointTextAnnotationOverlayItemView";
        }
        private _RectangleShape _calcOutterBox()
        {
            return _calcOutterBox(_getInnerBox(), _attachedViews);
        }
        private _RectangleShape _getInnerBox()
        {
            return _hostView._positionTextAnnotation()._toShape();
        }

        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            if (obj != null)
            {
                var layouter = _queryInterface(obj, "IInnerAndOutterRotateRectLayouter") as IInnerAndOutterRotateRectLayouter;
                if (layouter != null)
                {
                    var inner = _getInnerBox();
                    if (inner != null)
                    {
                        var result = layouter.layoutWithInnerAndOutterRotateRect(inner, _calcOutterBox());
                        return new _RectangleAttachInfo()
                        {
                            leftTop = result.leftTop,
                            leftBottom = result.leftBottom,
                            rightTop = result.rightTop,
                            rightBottom = result.rightBottom
                        };
                    }
                }
            }
            return null;
        }

        public _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent(ITextAnnotationCartesianOverlayItemView host)
        {
            _hostView = host;
            _attachedViews = _hostView._getGroupedViews().slice();
        }
        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            if (overlayItemView is IGroupedTextAnnotationCartesianOverlayItemView)
                _hostView._attach(overlayItemView as IGroupedTextAnnotationCartesianOverlayItemView);
        }

        public static _RectangleShape _calcOutterBox(_RectangleShape inner, List<IGroupedTextAnnotationCartesianOverlayItemView> group)
        {
            if (group.Count == 0) return inner;

            double angle = -inner.angle;
            var matrix = new Matrix();

            matrix.rotate(angle);

            List<double> xs = new List<double> { inner.leftTop.x, inner.rightTop.x, inner.leftBottom.x, inner.rightBottom.x };
            List<double> ys = new List<double> { inner.leftTop.y, inner.rightTop.y, inner.leftBottom.y, inner.rightBottom.y };

            foreach (var view in group)
            {
                var vertexesView = view.queryInterface("IVertexes") as IVertexes;
                if (vertexesView != null)
                {
                    xs.push(vertexesView._xs().toArray());
                    ys.push(vertexesView._ys().toArray());
                }
            }

            var result = _MatrixUtility._transformCurve(matrix, xs, ys);

            xs = result._xs;
            ys = result._ys;

            matrix.reset();
            matrix.rotate(-angle);

            var minX = Math.min(xs.toArray());
            var minY = Math.min(ys.toArray());
            var width = Math.max(xs.toArray()) - minX;
            var height = Math.max(ys.toArray()) - minY;

            var center = DrawingFactory.buildPoint(minX + width / 2, minY + height / 2);

            var p = _MatrixUtility._transformPoint(matrix, center);

            return new _RectangleShape(p.x, p.y, width, height, inner.angle);
        }
    }
}
