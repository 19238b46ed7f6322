/*
 * Base view for an overlay item that draws through a wrapped annotation object. The constructor
 * takes the owner's plot view as the parent, and a subclass later supplies the annotation through
 * _updateAnnotation. Refreshing and conditional formatting push text and style into the annotation
 * through two virtual hooks. Layout, render and hit testing all go to the annotation, but only
 * after the readiness checks pass. A successful bind to an attachment manager records a bind state
 * string that subclasses read through bindStateType to decide whether they may draw.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart{
    public abstract class _BaseAnnotationOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseOverlayItemView<TOption, TDefinition, TOwnerView>, IAnnotationOverlayItemView
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Stays null until _bindAttachmentManager succeeds; a failed bind leaves the earlier value
        /// in place.
        /// </summary>
        private string __bindStateType;
        protected IView ___parentView;
        protected IAnnotation _annotation;

        public _BaseAnnotationOverlayItemView(TOwnerView overlayView) : base(overlayView)
        {
            // The parent starts as the owner's plot view; subclasses may replace it, for example
            // with a data point view after binding to it.
            ___parentView = overlayView._getPlotView();
        }

        public override IView _getParentView()
        {
            return ___parentView;
        }

        public IAnnotation _getAnnotation()
        {
            return _annotation;
        }

        /// <summary>
        /// A null argument is ignored, so once set the annotation cannot be cleared through this
        /// method.
        /// </summary>
        public void _updateAnnotation(IAnnotation value)
        {
            if (value != null)
            {
                _annotation = value;
            }
        }

        /// <summary>
        /// If the default engine cannot parse the input, the input is returned unchanged. Otherwise
        /// the expression is evaluated against this item's identifier proxy and the definition's
        /// plugins. The result is returned as a string, or as an empty string when evaluation
        /// yields null.
        /// </summary>
        public string _parseExcelExpression(string str)
        {
            var engine = _ExcelSyntaxEngine._getDefaultSyntaxEngine();

            var expression = engine.parse(str);
            if (expression == null)
            {
                return str;
            }

            var proxy = _identifierProxy();
            var value = engine.evaluate(expression, proxy, _owner._getOverlayDefinition()._getPlotConfigOption().plugins, _owner._getOverlayDefinition()._pluginCollection);
            if (value != null)
            {
                return value.toString();
            }

            return "";
        }

        protected string bindStateType { get { return __bindStateType; } }

        public void _destruct()
        {
            if (_annotation != null)
            {
                _annotation._destruct();
            }
        }

        /// <summary>
        /// Returns true only when the annotation, the manager and the agent returned by _bind are
        /// all non-null. The annotation binds through a proxy that wraps the manager together with
        /// this item, and the agent is told it is attached before the state type is stored.
        /// </summary>
        public bool _bindAttachmentManager(_AttachmentAgentManager attachManager, string bindStateType)
        {
            bool isBind = false;
            if (_annotation != null)
            {
                if (attachManager != null)
                {
                    var agent = _annotation._bind(new _ProxyAttachmentAgentManager(attachManager, this));
                    if (agent != null)
                    {
                        agent._onAttached(this);
                        isBind = true;
                        this.__bindStateType = bindStateType;
                    }
                }
            }
            return isBind;
        }
        /// <summary>
        /// _refresh runs after the rules so the annotation is rebuilt from whatever state the rules
        /// leave behind.
        /// </summary>
        public override void _runConditionalFormatRules()
        {
            var runner = new _OverlayItemConditionalFormattingRuleRunner();

            runner._apply(this);
            _refresh();
        }

        /// <summary>
        /// Returns false when there is no annotation or when the parent is a point view that
        /// reports itself filtered. Any other parent counts as ready.
        /// </summary>
        protected virtual bool _isLayoutContextReady()
        {
            if (_annotation != null)
            {
                var parent = ___parentView;
                if (parent is IPointView)
                {
                    if (((IPointView)parent)._isFiltered())
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        protected virtual void _customizeAnnotation(IAnnotation annotation) { }
        /// <summary>
        /// The owner's shared style is cloned before the internal style options are layered on, so
        /// the owner's copy is never changed. When the item is hovered, fill and stroke are
        /// replaced with the background color built here.
        /// </summary>
        protected virtual void _customizeAnnotationStyle(IAnnotation annotation)
        {
            var background = new _CssColor(JsStringExt.empty);
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_owner._annotationStyle());
            _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
            if (_isHover())
            {
                _StyleUtility._applyFill(style, background);
                _StyleUtility._applyStroke(style, background);
            }
            annotation._applyCustomStyle(style);
        }

        public void _refresh()
        {
            _customizeAnnotation(_annotation);
            _customizeAnnotationStyle(_annotation);
        }
        protected virtual void _beforeAnnotationLayout()
        {
        }

        /// <summary>
        /// When the context is not ready, nothing is laid out, but a rotatable annotation still
        /// gets _updateMatrix(null).
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            if (_isLayoutContextReady())
            {
                _beforeAnnotationLayout();
                _annotation._layout(render, context);
                return;
            }
            if (_annotation is IRotatableAnnotation)
            {
                ((IRotatableAnnotation)_annotation)._updateMatrix(null);
            }
        }
        protected virtual bool _isRenderContextReady()
        {
            if (_annotation != null)
            {
                return true;
            }
            return false;
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_isRenderContextReady())
            {
                _annotation._render(render, context);
            }
        }
        /// <summary>
        /// Only IText requests are offered to the annotation first; other names, or a null answer,
        /// fall through to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == nameof(IText))
            {
                if (_annotation != null)
                {
                    var result = _annotation.queryInterface(name);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return base.queryInterface(name);
        }
        /// <summary>
        /// Only hits at this item's own z-level are considered, and only when the point lies on the
        /// annotation's stroke. A prediction, if given, can reject the result, and then null is
        /// returned.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var annotation = _annotation;
            if (annotation != null)
            {
                if (annotation._containStroke(point))
                {
                    var result = new HitTestResult(point, this, this, ElementType.Element, null);
                    if (prediction != null)
                    {
                        if (!prediction.predicate(result))
                        {
                            return null;
                        }
                    }
                    return result;
                }
            }
            return null;
        }

        public IAnnotationOverlayView _getAnnotationOverlayView()
        {
            return _owner;
        }

        public override IOverlayView _getOverlayView()
        {
            return _owner;
        }
    }

}
