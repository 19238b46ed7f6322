/*
 * An abstract chart view for one error bar drawn against one cartesian point: it holds that
 * point's plus/minus variability, two shape annotations for the positive and negative bars, and a
 * filtered flag. _bindPointView must run first: it creates both annotations and binds them through
 * proxy agent managers, and only when both end up on the same agent does the item take the point
 * view as its parent and count as attached. Layout, drawing and hit testing do nothing unless
 * attached, and each picks the plus annotation, the minus annotation or both from the option's
 * direction. Conditional-format rules can rewrite the positive and negative values, which are
 * stored back into the variability object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public abstract class _BaseErrorBarCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    >
        : _BaseCartesianOverlayItemView<
            TOption,
            TDefinition,
            TOwnerView
        >
        , ICartesianOverlayItemView
        , IErrorBarCartesianOverlayItemView
        , IErrorBarOverlayItemModel
        where TOption : class, IErrorBarOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class,
            IErrorBarCartesianOverlayView,
            IWithDefinition<TDefinition>,
            IWithOption<TOption>
    {
        /// <summary>
        /// The overlay and group views go to the base class; the calculator, variability and point
        /// view are only stored here. A null point view makes _bindPointView a no-op, so the
        /// annotations are never created by this class.
        /// </summary>
        public _BaseErrorBarCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            IVariabilityCalculator variabilityCalculator,
            IVariability varibility,
            ICartesianPointView pointView
        )
            : base(overlayView, overlayGroupView)
        {
            this._variabilityCalculator = variabilityCalculator;
            this.varibility = varibility;
            this.pointView = pointView;
        }

        private ICartesianPointView pointView;

        /// <summary>
        /// Created only in _bindPointView. Layout calls _init on both without a null check, so an
        /// attached item must have been bound first.
        /// </summary>
        protected _TemplateAnnotation<IShapePrototype> _plusAnnotation;

        protected _TemplateAnnotation<IShapePrototype> _minusAnnotation;

        public IVariabilityCalculator _variabilityCalculator { get; private set; }

        private IVariability varibility;

        protected abstract _AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView);

        protected abstract void _createContent();

        public override ElementType type => ElementType.ErrorBarOverlayItem;

        public IVariability _varibility() { return varibility; }

        public ICartesianPointView _pointView() { return pointView; }

        /// <summary>
        /// When set, drawing and hit testing are skipped, but layout still runs.
        /// </summary>
        bool filtered = false;
        public bool _filtered
        {
            get
            {
                return this.filtered;
            }
            set
            {
                this.filtered = value;
            }
        }

        /// <summary>
        /// True only when the parent view is a cartesian point view; a null parent or any other
        /// kind of parent gives false.
        /// </summary>
        public bool _attached()
        {
            if (this._parentView is IPointView)
            {
                return this._parentView is ICartesianPointView;
            }
            else
            {
                return false;            
            }
        }

        public IErrorBarCartesianOverlayView _errorBarOverlayView()
        {
            return (IErrorBarCartesianOverlayView)this._owner;
        }

        /// <summary>
        /// Hidden as null when the direction is Minus, even if the variability holds a plus value;
        /// for example direction Minus with plus 2.5 reads as null. The setter writes to the
        /// variability whatever the direction.
        /// </summary>
        public double? positive
        {
            get
            {
                var direction = this._getOption().direction;
                if (direction == ErrorBarDirection.Minus)
                {
                    return null;
                }
                else
                {
                    return this._varibility().plus;
                }
            }
            set { this._varibility().setPlus(value); }
        }

        /// <summary>
        /// Mirror of positive: null when the direction is Plus, otherwise the variability's minus
        /// value; the setter always writes through.
        /// </summary>
        public double? negative
        {
            get
            {
                var direction = this._getOption().direction;
                if(direction == ErrorBarDirection.Plus)
                {
                    return null;
                }
                else
                {
                    return this._varibility().minus;
                }
            }
            set { this._varibility().setMinus(value); }
        }        

        public ErrorBarOrientation orientation
        {
            // Follows the owning overlay view's vertical flag rather than anything stored on this
            // item.
            get { return this._errorBarOverlayView()._isVertical() ? ErrorBarOrientation.Vertical : ErrorBarOrientation.Horizontal; }
        }

        /// <summary>
        /// Rule actions for "positive" and "negative" are converted to numbers, with null clearing
        /// the value; any other property name is left to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string overlayItemPropertyName, object value)
        {
            if (overlayItemPropertyName == "positive")
            {
                positive = value == null ? null : (double?)_Utility._anyObjectToNumber(value);
            }
            else if (overlayItemPropertyName == "negative")
            {
                negative = value == null ? null : (double?)_Utility._anyObjectToNumber(value);
            }
            else
            {
                base._setRuleActionValue(overlayItemPropertyName, value);
            }
        }

        /// <summary>
        /// Only swaps the variability reference; nothing is re-laid out here, so the new values
        /// take effect at the next layout.
        /// </summary>
        public void _updateData(IVariability varibility)
        {
            this.varibility = varibility;
        }

        /// <summary>
        /// Rebinds from scratch each call, replacing both annotations with fresh ones that have no
        /// template settings.
        /// </summary>
        public void _bindPointView()
        {
            _AttachmentAgentManager agentManager = null;
            IAttachmentAgent plusAgent = null, minusAgent = null;
            if (this.pointView != null)
            {
                this._plusAnnotation = new _TemplateAnnotation<IShapePrototype>(
                   null, null, null
                );
                this._minusAnnotation = new _TemplateAnnotation<IShapePrototype>(
                    null, null, null
                );
                // The derived class supplies the manager for this point view; each annotation gets
                // its own proxy wrapping that same manager and this item.
                agentManager = this._getAttachmentAgentManagerByView(this.pointView);
                plusAgent = this._plusAnnotation._bind(new _ProxyAttachmentAgentManager(agentManager, this));
                minusAgent = this._minusAnnotation._bind(new _ProxyAttachmentAgentManager(agentManager, this));
                // Attachment happens only when both annotations resolve to one non-null agent. If
                // they differ or are null, _parentView is left unchanged here and the item is not
                // marked attached.
                if (plusAgent != null && plusAgent == minusAgent)
                {
                    plusAgent._onAttached(this);
                    this._parentView = this.pointView;
                }
            }
        }

        /// <summary>
        /// After the base rules run, each value is re-read through _innerProperty, with the current
        /// getter result (already null for a hidden direction) as the fallback. It is written back
        /// unless it is NaN, and a value whose type is "undefined" is also written back.
        /// </summary>
        public override void _runConditionalFormatRules()
        {
            base._runConditionalFormatRules();
            {
                var value = _AnyTypeUtility._toNumberOrNull(this._innerProperty("positive", this.positive, false));
                if (!Functions.isNaN(value) || Functions.TypeOf(value) == "undefined")
                {
                    this.positive = value;
                }
            }
            {
                var value = _AnyTypeUtility._toNumberOrNull(this._innerProperty("negative", this.negative, false));
                if (!Functions.isNaN(value) || Functions.TypeOf(value) == "undefined")
                {
                    this.negative = value;
                }
            }
        }

        /// <summary>
        /// Both annotations are reset before content is built, and content is created only when the
        /// variability has a join. Style is applied only to the annotations the direction selects.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            if (this._attached())
            {
                this._plusAnnotation._init();
                this._minusAnnotation._init();
                var join = this._varibility().join;
                if (join != null)
                {
                    this._createContent();
                }
                var direction = this._getOption().direction;

                switch (direction)
                {
                    case ErrorBarDirection.Plus:
                        this._layoutAnnotation(this._plusAnnotation, render, context);
                        break;
                    case ErrorBarDirection.Minus:
                        this._layoutAnnotation(this._minusAnnotation, render, context);
                        break;
                    case ErrorBarDirection.Both:
                        this._layoutAnnotation(this._plusAnnotation, render, context);
                        this._layoutAnnotation(this._minusAnnotation, render, context);
                        break;
                }
            }
        }

        /// <summary>
        /// Style must be applied before _layout so the layout sees the item's stroke and other
        /// style settings.
        /// </summary>
        private void _layoutAnnotation(_TemplateAnnotation<IShapePrototype> annotation, IRender render, IRenderContext context)
        {
            this._applyStyle(annotation);
            annotation._layout(render, context);
        }

        /// <summary>
        /// The overlay's shared annotation style goes through _cloneOf, and this item's own style
        /// options are applied to that result, not to the overlay's style, before it is handed to
        /// the annotation.
        /// </summary>
        private void _applyStyle(IAnnotation annotation)
        {
            var cloneStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(this._errorBarOverlayView()._annotationStyle());
            _OptionUtility._applyStyleOption(cloneStyle, this._internalStyleOptionModel);
            annotation._applyCustomStyle(cloneStyle);
        }

        /// <summary>
        /// A hidden parent point hides the error bar too; with no parent, or a visible one, the
        /// base rule decides.
        /// </summary>
        public override bool _isVisible()
        {
            var parentView = this._parentView;
            if (parentView != null)
            {
                if (!parentView._isVisible())
                {
                    return false;
                }
            }
            return base._isVisible();
        }

        /// <summary>
        /// Uses the same direction switch as layout, so only annotations that were laid out get
        /// rendered.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._attached())
            {
                if(!this._filtered)
                {
                    var direction = this._getOption().direction;
                    switch (direction)
                    {
                        case ErrorBarDirection.Plus:
                            this._drawAnnotation(this._plusAnnotation, render, context);
                            break;
                        case ErrorBarDirection.Minus:
                            this._drawAnnotation(this._minusAnnotation, render, context);
                            break;
                        case ErrorBarDirection.Both:
                            this._drawAnnotation(this._plusAnnotation, render, context);
                            this._drawAnnotation(this._minusAnnotation, render, context);
                            break;
                    }
                }
            }
        }

        private void _drawAnnotation(_TemplateAnnotation<IShapePrototype> annotation, IRender render, IRenderContext context)
        {
            annotation._render(render, context);
        }

        /// <summary>
        /// Checks run cheapest first: z-level match, attachment, filtered flag, then visibility,
        /// before any geometry test.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (this._attached())
            {
                if (!this._filtered)
                {
                    if (this._isVisible())
                    {
                        var direction = this._getOption().direction;
                        // For Both, the plus bar is tested first and a hit on it returns at once.
                        // If the prediction rejects that hit, null is returned without trying the
                        // minus bar.
                        if (direction == ErrorBarDirection.Plus || direction == ErrorBarDirection.Both)
                        {
                            var annotation = this._plusAnnotation;
                            if (annotation != null)
                            {
                                if (annotation._containStroke(point))
                                {
                                    // A hit is counted only on the annotation's stroke; a point
                                    // inside the shape that misses the stroke does not hit.
                                    var hitTestResult = new HitTestResult(point, this, this, ElementType.ErrorBarOverlayItem, null);
                                    if (prediction != null)
                                    {
                                        if (!prediction.predicate(hitTestResult))
                                        {
                                            return null;
                                        }
                                    }
                                    return hitTestResult;
                                }
                            }
                        }

                        if (direction == ErrorBarDirection.Minus || direction == ErrorBarDirection.Both)
                        {
                            var annotation = this._minusAnnotation;
                            if (annotation != null)
                            {
                                if (annotation._containStroke(point))
                                {
                                    var hitTestResult = new HitTestResult(point, this, this, ElementType.ErrorBarOverlayItem, null);
                                    if (prediction != null)
                                    {
                                        if (!prediction.predicate(hitTestResult))
                                        {
                                            return null;
                                        }
                                    }
                                    return hitTestResult;
                                }
                            }
                        }
                    }
                }            
            }
            return null;
        }

        /// <summary>
        /// Asking for "errorBar" returns this item itself, which exposes the error-bar interfaces
        /// it implements; other names go to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "errorBar")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
