/*
 * Wraps a single annotation as one item of an annotation overlay and forwards layout, drawing, hit
 * testing, styling and teardown to it. The parent view starts as the owner's plot view and can
 * later be replaced by a subclass. Layout and drawing each run only when a virtual readiness check
 * passes. _refresh first runs the content hook and then rebuilds the item's style from the owner's
 * shared annotation style. Text such as labels can be evaluated as spreadsheet-style expressions
 * against the item's identifier proxy and the plot's plugins.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAnnotationOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseOverlayItemView<TOption, TDefinition, TOwnerView>, IAnnotationOverlayItemView
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Set to the owner's plot view in the constructor, and replaceable by subclasses. The
        /// layout readiness check tests it for being a filtered point view.
        /// </summary>
        protected IView _parentView;
        protected IAnnotation _annotation;

        /// <summary>
        /// Set only when _bindAttachmentManager succeeds, so a failed bind keeps whatever value was
        /// recorded before.
        /// </summary>
        private string _bindStateType;

        public _BaseAnnotationOverlayItemView(TOwnerView overlayView) : base(overlayView)
        {
            this._parentView = overlayView._getPlotView();
        }

        public override IView _getParentView()
        {
            return this._parentView;
        }

        public IAnnotation _getAnnotation()
        {
            return this._annotation;
        }

        /// <summary>
        /// A null value is ignored, so the current annotation can't be cleared through this method.
        /// </summary>
        public void _updateAnnotation(IAnnotation value)
        {
            if (value != null)
            {
                this._annotation = value;
            }
        }

        /// <summary>
        /// Returns the input unchanged when the parser produces no expression. It returns an empty
        /// string when the expression evaluates to null, and otherwise returns the evaluated value
        /// as text.
        /// </summary>
        public string _parseExcelExpression(string str)
        {
            var syntaxProcessor = _ExcelSyntaxEngine._defaultSyntaxEngine();

            var expression = syntaxProcessor.parse(str);

            if (expression == null)
            {
                return str;
            }

            var identifierProxy = this._identifierProxy();

            // Evaluation resolves identifiers through this item's proxy and uses the plugins from
            // the owner definition's plot config together with its plugin collection.
            var v = syntaxProcessor.evaluate(expression, identifierProxy,
                this._owner._getOverlayDefinition()._getPlotConfigOption().plugins,
                this._owner._getOverlayDefinition()._pluginCollection);

            if (v != null)
            {
                return v.toString();
            }

            return "";
        }
        protected string bindStateType
        {
            get
            {
                return this._bindStateType;
            }
        }

        public void _destruct()
        {
            if (this._annotation != null)
            {
                this._annotation._destruct();
            }
        }

        /// <summary>
        /// Returns true only when the annotation and the manager both exist and the annotation's
        /// _bind hands back an agent. In that case the agent is told it is attached to this item
        /// and the state type is recorded.
        /// </summary>
        public bool _bindAttachmentManager(_AttachmentAgentManager attachManager, string bindStateType)
        {
            var result = false;

            if (this._annotation != null)
            {
                if (attachManager != null)
                {
                    // The real manager is wrapped in a proxy that also carries this item, rather
                    // than being passed to the annotation directly.
                    var attachAgent = this._annotation._bind(new _ProxyAttachmentAgentManager(attachManager, this));
                    if (attachAgent != null)
                    {
                        result = true;

                        attachAgent._onAttached(this);

                        this._bindStateType = bindStateType;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the conditional formatting rules against this item, then refreshes so that any
        /// resulting style changes reach the annotation.
        /// </summary>
        public override void _runConditionalFormatRules()
        {
            var ownerView = new _OverlayItemConditionalFormattingRuleRunner();

            ownerView._apply(this);

            this._refresh();
        }

        /// <summary>
        /// Layout is skipped when there is no annotation or when the parent view is a point view
        /// that is currently filtered out.
        /// </summary>
        protected virtual bool _isLayoutContextReady()
        {
            if (this._annotation == null)
            {
                return false;
            }

            var plotView = this._parentView;

            if (plotView is IPointView)
            {
                if ((((IPointView)plotView))._isFiltered())
                {
                    return false;
                }
            }

            return true;
        }

        protected virtual void _customizeAnnotation(IAnnotation annotation)
        {

        }

        protected virtual void _customizeAnnotationStyle(IAnnotation annotation)
        {
            _CssColor color = default(_CssColor);

            // The owner's shared style is cloned before use, so the per-item style options and the
            // hover colours don't change the style that other items read.
            var annotationStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(this._owner._annotationStyle());

            _OptionUtility._applyStyleOption(annotationStyle, this._internalStyleOptionModel);

            if (this._isHover())
            {
                // While hovered, one fixed colour overrides both fill and stroke, after the item's
                // own style options have been applied.
                color = new _CssColor("#ffb933");

                _StyleUtility._applyFill(annotationStyle, color);
                _StyleUtility._applyStroke(annotationStyle, color);
            }

            annotation._applyCustomStyle(annotationStyle);
        }

        /// <summary>
        /// Order matters: content customisation runs before the style is applied.
        /// </summary>
        public void _refresh()
        {
            this._customizeAnnotation(this._annotation);
            this._customizeAnnotationStyle(this._annotation);
        }

        protected virtual void _beforeAnnotationLayout()
        {
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            if (this._isLayoutContextReady())
            {
                this._beforeAnnotationLayout();
                this._annotation._layout(render, context);
                return;
            }

            // When layout is skipped, a rotatable annotation's matrix is cleared, and its _render
            // then draws nothing. This keeps a filtered or unready item from being drawn with a
            // stale position.
            if (this._annotation is IRotatableAnnotation)
            {
                ((IRotatableAnnotation)this._annotation)._updateMatrix(null);
            }
        }

        protected virtual bool _isRenderContextReady()
        {
            if (this._annotation == null)
            {
                return false;
            }

            return true;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._isRenderContextReady())
            {
                this._annotation._render(render, context);
            }
        }

        /// <summary>
        /// Only the conditional formatting owner lookup goes to the annotation first. If the
        /// annotation returns nothing, or for any other name, the base implementation answers.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ConditionalFormattingRuleOwnerView")
            {
                if (this._annotation != null)
                {
                    var bindResult = this._annotation.queryInterface(name);
                    if (bindResult != null)
                    {
                        return bindResult;
                    }
                }
            }

            return base.queryInterface(name);
        }

        /// <summary>
        /// A hit requires a matching z-level and a point on the annotation's stroke. When a
        /// prediction is given, its predicate must accept the result, or null is returned.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            IAnnotation annotation = this._annotation;
            if (annotation != null)
            {
                if (annotation._containStroke(point))
                {
                    var hitTestResult = new HitTestResult(point, this, this, ElementType.OverlayItem, null);
                    if (prediction != null)
                    {
                        if (prediction == null || (prediction.predicate(hitTestResult) == false))
                        {
                            return null;
                        }
                    }
                    return hitTestResult;
                }
            }
            return null;
        }

        public IAnnotationOverlayView _getAnnotationOverlayView()
        {
            return (IAnnotationOverlayView)this._owner;
        }

        public override IOverlayView _getOverlayView()
        {
            return (IOverlayView)this._owner;
        }
    }
}
