/*
 * Represents one error bar attached to a cartesian point: it holds the point's variability data
 * and exposes it as positive and negative amounts, masked by the overlay's direction option.
 * _bindPointView must run first. It creates plus and minus template annotations bound through the
 * point's attachment manager, and it makes the point the parent view only when both annotations
 * bind to the same agent. Layout, drawing and hit testing act only once the item is attached, and
 * each reads the direction option to pick the plus annotation, the minus annotation or both.
 * Conditional format rules and rule actions can override the amounts, which are written back into
 * the variability object.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Error bar overlay of every point
    /// </summary>
    public abstract class _ErrorBarCartesianOverlayItemView :
        _CartesianOverlayItemView<IErrorBarCartesianOverlayView>,
        IErrorBarCartesianOverlayItemView
    {
        /// <summary>
        /// Set once in the constructor; when null, _bindPointView does nothing and the item never
        /// becomes attached.
        /// </summary>
        private readonly ICartesianPointView _pointViewValue;


        /// <summary>
        /// Backing data for positive and negative; _updateData replaces it without rebinding or
        /// re-laying out.
        /// </summary>
        private IVariability _varibilityValue;

        /// <summary>
        /// Subclasses supply the attachment manager for the point view; _bindPointView wraps it in
        /// proxies for both annotations.
        /// </summary>
        protected abstract AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView);

        /// <summary>
        /// Subclasses build the annotation shapes; layout calls this only when the variability has
        /// a non-null join.
        /// </summary>
        protected abstract void _createContent();

        public _ErrorBarCartesianOverlayItemView(IErrorBarCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView,
             IVariability varibility,
             ICartesianPointView pointView) : base(overlayView, overlayGroupView)
        {
            // New items start unfiltered, so they are drawn and hit tested until something sets
            // _filtered.
            this._filtered = false;
            this._varibilityValue = varibility;
            this._pointViewValue = pointView;
        }

        public override ElementType type => ElementType.Error;

        public IVariability _varibility()
        {
            return this._varibilityValue;
        }

        public ICartesianPointView _pointView()
        {
            return this._pointViewValue;
        }

        /// <summary>
        /// When true, drawing and hit testing skip this item, but _layoutContent still runs.
        /// </summary>
        public bool _filtered { get; set; }

        /// <summary>
        /// True once the parent view is a cartesian point view, which _bindPointView sets after a
        /// successful bind.
        /// </summary>
        public bool _attached()
        {
            return (this.___parentView is IPointView) &&
                this.___parentView is ICartesianPointView;
        }

        public IErrorBarCartesianOverlayView _errorBarOverlayView()
        {
            return this._owner;
        }

        public double? positive
        {
            // Returns null when the direction is Minus, so a minus-only bar whose variability
            // holds plus 2 reports null. The setter writes through whatever the direction is.
            get => this._errorBarOverlayView()._erroBarDefinition()._getErrorBarOption().direction == ErrorBarDirection.Minus ? null as double? : this._varibility().plus;
            set => this._varibility().setPlus(value);
        }

        public double? negative
        {
            // Mirror of positive: null when the direction is Plus, otherwise the variability's
            // minus value.
            get => this._errorBarOverlayView()._erroBarDefinition()._getErrorBarOption().direction == ErrorBarDirection.Plus ? null as double? : this._varibility().minus;
            set => this._varibility().setMinus(value);
        }

        /// <summary>
        /// Follows the overlay's vertical flag rather than any per-item setting.
        /// </summary>
        public ErrorBarOrientation orientation => this._errorBarOverlayView()._isVertical() ? ErrorBarOrientation.Vertical : ErrorBarOrientation.Horizontal;

        /// <summary>
        /// Stays null until _bindPointView creates it; _hitTest checks for null, while layout and
        /// drawing rely on _attached.
        /// </summary>
        protected _TemplateAnnotation<IShapePrototype> _plusAnnotation;

        protected _TemplateAnnotation<IShapePrototype> _minusAnnotation;

        /// <summary>
        /// Rule actions named "positive" or "negative" convert the value to a number, and a null
        /// value clears the amount; any other property name goes to the base handler.
        /// </summary>
        protected override void _setRuleActionValue(string overlayItemPropertyName, object? value)
        {
            if (overlayItemPropertyName == "positive")
            {
                this.positive = value == null ? null as double? : _Utility._anyObjectToNumber(value);
            }
            else if (overlayItemPropertyName == "negative")
            {
                this.negative = value == null ? null as double? : _Utility._anyObjectToNumber(value);
            }
            else
            {
                base._setRuleActionValue(overlayItemPropertyName, value);
            }
        }

        public void _updateData(IVariability varibility)
        {
            this._varibilityValue = varibility;
        }

        public void _bindPointView()
        {
            if (this._pointViewValue != null)
            {
                // Each annotation binds through its own proxy around the same manager. Attachment
                // happens only when both binds return the same non-null agent; the agent is then
                // notified once, and setting the parent view makes _attached true.
                this._plusAnnotation = new _TemplateAnnotation<IShapePrototype>(null, null, null);
                AttachmentAgentManager attachmentManager = this._getAttachmentAgentManagerByView(this._pointViewValue);
                IAttachmentAgent plusAttachmentAgent = this._plusAnnotation._bind(new ProxyAttachmentAgentManager(attachmentManager, this));
                this._minusAnnotation = new _TemplateAnnotation<IShapePrototype>(null, null, null);
                IAttachmentAgent minusAttachmentAgent = this._minusAnnotation._bind(new ProxyAttachmentAgentManager(attachmentManager, this));
                if (plusAttachmentAgent != null && plusAttachmentAgent == minusAttachmentAgent)
                {
                    plusAttachmentAgent._onAttached(this);
                    this.___parentView = this._pointViewValue;
                }
            }
        }

        public override void _runConditionalFormatRules()
        {
            base._runConditionalFormatRules();

            // The base rules run first, then any "positive" or "negative" inner property that
            // passes the numeric check overwrites the variability value through the setters.
            var positive = _AnyTypeUtility._toNumberOrNull(this._innerProperty("positive", "number", false));
            if (!Functions.isNaN(positive) || Functions.TypeOf(positive) == "number")
            {
                this.positive = positive;
            }

            var negative = _AnyTypeUtility._toNumberOrNull(this._innerProperty("negative", "number", false));
            if (!Functions.isNaN(negative) || Functions.TypeOf(negative) == "number")
            {
                this.negative = negative;
            }
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            if (this._attached())
            {
                // Both annotations are re-initialized on every layout, before content is created
                // and styled.
                this._plusAnnotation._init();
                this._minusAnnotation._init();

                var join = this._varibility().join;
                if (join != null)
                {
                    this._createContent();
                }
                // The direction decides which annotations receive style and layout; a value other
                // than Plus, Minus or Both lays out none.
                var direction = this._errorBarOverlayView()._erroBarDefinition()._getErrorBarOption().direction;
                switch (direction)
                {
                    case ErrorBarDirection.Plus:
                        this._layoutItem(this._plusAnnotation, render, context);
                        break;
                    case ErrorBarDirection.Minus:
                        this._layoutItem(this._minusAnnotation, render, context);
                        break;
                    case ErrorBarDirection.Both:
                        {
                            this._layoutItem(this._plusAnnotation, render, context);
                            this._layoutItem(this._minusAnnotation, render, context);
                            break;
                        }
                }
            }
        }

        private void _layoutItem(_TemplateAnnotation<IShapePrototype> annotation, IRender render, IRenderContext context)
        {
            this._applyStyleOption(annotation);
            annotation._layout(render, context);
        }

        private void _applyStyleOption(IAnnotation annotation)
        {
            // The overlay's shared annotation style is cloned, so applying this item's style
            // options does not change the style seen by other items.
            IStyle annotationStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(this._errorBarOverlayView()._annotationStyle());

            // The item's own style options override the cloned overlay style before the result is
            // applied to the annotation.
            _OptionUtility._applyStyleOption(annotationStyle, this._internalStyleOptionModel);
            annotation._applyCustomStyle(annotationStyle);
        }

        public override bool _isVisible()
        {
            // Having no parent view counts as visible; a hidden parent hides the item even if its
            // own visibility is on.
            bool overlayGroupVisible = this.___parentView != null ? this.___parentView._isVisible() : true;

            if (!overlayGroupVisible)
            {
                return false;
            }

            return base._isVisible();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Filtered items are still laid out but are not drawn; the direction switch matches
            // the one in layout.
            if (this._attached() && !this._filtered)
            {
                var direction = this._errorBarOverlayView()._erroBarDefinition()._getErrorBarOption().direction;
                switch (direction)
                {
                    case ErrorBarDirection.Plus:
                        this._renderItem(this._plusAnnotation, render, context);
                        break;
                    case ErrorBarDirection.Minus:
                        this._renderItem(this._minusAnnotation, render, context);
                        break;
                    case ErrorBarDirection.Both:
                        this._renderItem(this._plusAnnotation, render, context);
                        this._renderItem(this._minusAnnotation, render, context);
                        break;
                }
            }
        }

        private void _renderItem(_TemplateAnnotation<IShapePrototype> annotation, IRender render, IRenderContext context)
        {
            annotation._render(render, context);
        }

        public override IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            // Only answers for its own z level, so callers probing other levels get null.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            if (this._attached() && !this._filtered && this._isVisible())
            {
                var direction = this._errorBarOverlayView()._erroBarDefinition()._getErrorBarOption().direction;
                // Plus is checked before minus, so in Both mode a point on both strokes hits plus.
                // If the prediction rejects the plus result, the method returns null without
                // testing the minus stroke.
                if (direction == ErrorBarDirection.Both || direction == ErrorBarDirection.Plus)
                {
                    var annotation = this._plusAnnotation;
                    if (annotation != null)
                    {
                        if (annotation._containStroke(point))
                        {
                            var result = new HitTestResult(point, this, this, ElementType.Error, null);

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
                }

                if (direction == ErrorBarDirection.Both || direction == ErrorBarDirection.Minus)
                {
                    var annotation = this._minusAnnotation;
                    if (annotation != null)
                    {
                        if (annotation._containStroke(point))
                        {
                            var result = new HitTestResult(point, this, this, ElementType.Error, null);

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
                }
            }

            return null;
        }

        #region IQueryInterface
        /// <summary>
        /// Answers "IErrorBarOverlayItemModel" with the item itself; every other name is passed to
        /// the base lookup.
        /// </summary>
        public override IQueryInterface? queryInterface(string name)
        {
            if (name == "IErrorBarOverlayItemModel")
            {
                return this;
            }

            return base.queryInterface(name);
        }
        #endregion
    }
}
