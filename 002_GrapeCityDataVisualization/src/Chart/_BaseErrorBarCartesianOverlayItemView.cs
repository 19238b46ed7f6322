/*
 * Base view for one error bar on a cartesian data point. It holds the point's variability (the
 * plus and minus amounts) and two shape annotations, one per side of the bar. The annotations are
 * null until _bindPointView creates them and hangs them on the point view's attachment agent. Each
 * layout then reinitializes them, lets the subclass build their shapes through _createContent, and
 * applies the per-item style. Drawing and hit testing then use only the sides that the option's
 * direction selects. Conditional format rules and rule actions can overwrite the plus and minus
 * values on the shared variability object.
 */
using System;
using System.Diagnostics;
using GrapeCity.DataVisualization.Chart.CartesianOverlays.OverlayStates.States;
using GrapeCity.DataVisualization.Chart.Conditional;
using GrapeCity.DataVisualization.Chart.Conditional.RuleAction;
using GrapeCity.DataVisualization.Chart.Createing;
using GrapeCity.DataVisualization.Chart.Overlays;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Infrastructure.CompilerServices.StackTracing;
using GrapeCity.DataVisualization.Chart.CartesianAxes;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Interlacings;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Labels;
using GrapeCity.DataVisualization.Chart.CartesianAxes.MajorGridlines;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Ticks;
using GrapeCity.DataVisualization.Chart.CartesianOverlays.OverlayStates;
using GrapeCity.DataVisualization.Chart.Complex.Axes;
using GrapeCity.DataVisualization.Chart.Complex.Axes.Interfaces;
using GrapeCity.DataVisualization.Chart.Overlays.GaugePanelers;
using GrapeCity.DataVisualization.Chart.Generic;
using GrapeCity.DataVisualization.Chart.Overlays.Legends;
using GrapeCity.DataVisualization.Chart.Conditional.RuleAction.Actions.CartesianOverlayActions;
using GrapeCity.DataVisualization.Chart._Validate;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Annotations;
using GrapeCity.DataVisualization.Chart.Annotations.AnnotationStates;
using GrapeCity.DataVisualization.Chart.Annotations.AnnotationStates.States;
using GrapeCity.DataVisualization.Chart.Complex.Axes.LogarithmicAxes.Sets;
using GrapeCity.DataVisualization.Chart.Overlays._OverlayCloning;
using GrapeCity.DataVisualization.Chart.PolarOverlays;
using GrapeCity.DataVisualization.Chart.RadarOverlays;
using GrapeCity.DataVisualization.Chart.PolarAxes.Labels;
using GrapeCity.DataVisualization.Chart.PolarAxes.Ticks;
using GrapeCity.DataVisualization.Chart.PolarAxes.MajorGridlines;
using GrapeCity.DataVisualization.Chart.PolarAxes;
using GrapeCity.DataVisualization.Chart.PolarAxes.Radii;
using GrapeCity.DataVisualization.Chart.PolarAxes.Angles;
using GrapeCity.DataVisualization.Chart.RadarAxes.Labels;
using GrapeCity.DataVisualization.Chart.RadarAxes.Ticks;
using GrapeCity.DataVisualization.Chart.RadarAxes;
using GrapeCity.DataVisualization.Chart.RadarAxes.Radii;
using GrapeCity.DataVisualization.Chart.Annotations.AnnotationClippingAreaHosts;
using GrapeCity.DataVisualization.Chart.Overlays._ReferenceLines;
using GrapeCity.DataVisualization.Chart.Annotations.AnnotationLabelAttachments;
using GrapeCity.DataVisualization.Infrastructure.Colors;
using GrapeCity.DataVisualization.Infrastructure.Logging;
using GrapeCity.DataVisualization.Chart.Overlays.Attachments;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Serializing;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Behaviors;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Cursor;
using GrapeCity.DataVisualization.Chart.Conditional.RuleAction.Actions.ChartActions;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// TOwnerView has to expose the error bar overlay together with the definition and option of
    /// the same TDefinition and TOption, so the owner and its items read one configuration.
    /// </summary>
    public abstract class _BaseErrorBarCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IErrorBarCartesianOverlayItemView, IErrorBarOverlayItemModel
        where TOption : class, IErrorBarOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IErrorBarCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Plus-side and minus-side shapes. Both are created only in _bindPointView. Layout and
        /// drawing reach them only through _attached(), and _hitTest checks them for null.
        /// </summary>
        protected _TemplateAnnotation<IShapePrototype> _plusAnnotation;
        protected _TemplateAnnotation<IShapePrototype> _minusAnnotation;

        public _BaseErrorBarCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView,
            IVariabilityCalculator variabilityCalculator, IVariability varibility, ICartesianPointView pointView)
            : base(overlayView, overlayGroupView)
        {
            _variabilityCalculator = variabilityCalculator;
            _varibilityField=varibility;
            _pointViewField=pointView;
        }

        /// <summary>
        /// The point this bar belongs to, fixed at construction. _bindPointView uses it to find the
        /// attachment agent manager and makes it the parent view once binding succeeds.
        /// </summary>
        private readonly ICartesianPointView _pointViewField;
        public IVariabilityCalculator _variabilityCalculator { get; private set; }

        #region View

        public override ElementType type => ElementType.ErrorBarSymbol;

        /// <summary>
        /// This field is not readonly because _updateData swaps in new variability data while the
        /// point view and the annotations stay the same.
        /// </summary>
        private IVariability _varibilityField;

        public IVariability _varibility()
        {
            return _varibilityField;
        }

        public ICartesianPointView _pointView()
        {
            return _pointViewField;
        }

        public bool _filtered { get; set; }

        /// <summary>
        /// True only when the parent view is both kinds of point view. _bindPointView sets the
        /// parent only after a successful binding, so an item whose binding failed skips layout,
        /// drawing and hit testing.
        /// </summary>
        public bool _attached()
        {
            return _parentView is IPointView && _parentView is ICartesianPointView;
        }

        public IErrorBarCartesianOverlayView _errorBarOverlayView()
        {
            return (IErrorBarCartesianOverlayView)_owner;
        }

        #endregion

        #region ErrorBarOverlayItemModel

        /// <summary>
        /// The getter hides the plus amount when the direction is Minus. For example, with plus 2
        /// and direction Minus it returns null. The setter writes to the variability whatever the
        /// direction is.
        /// </summary>
        public double? positive
        {
            get
            {
                if (_getOption().direction == ErrorBarDirection.Minus)
                {
                    return null;
                }
                return _varibility().plus;
            }

            set
            {
                _varibility().setPlus(value);
            }
        }

        /// <summary>
        /// This mirrors positive: the getter returns null when the direction is Plus, and the
        /// setter always writes the minus amount.
        /// </summary>
        public double? negative
        {
            get
            {
                if (_getOption().direction == ErrorBarDirection.Plus)
                {
                    return null;
                }
                return _varibility().minus;
            }
            set
            {
                _varibility().setMinus(value);
                
            }
        }

        /// <summary>
        /// The orientation is not stored per item. It follows the owning overlay's _isVertical().
        /// </summary>
        public ErrorBarOrientation orientation
        {
            get
            {
                if (_errorBarOverlayView()._isVertical())
                {
                    return ErrorBarOrientation.Vertical;
                }
                return ErrorBarOrientation.Horizontal;
            }
        }


        #endregion
        #region Conditional

        /// <summary>
        /// A null value clears that side of the bar, and any other value is converted to a number.
        /// Property names other than positive and negative fall through to the base item.
        /// </summary>
        protected override void _setRuleActionValue(string overlayItemPropertyName, object value)
        {
            switch (overlayItemPropertyName)
            {
                case ErrorBarDefinitionRuleActionTarget.positive:
                    positive = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                    break;
                case ErrorBarDefinitionRuleActionTarget.negative:
                    negative = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                    break;
                default:
                    base._setRuleActionValue(overlayItemPropertyName, value);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Replaces the variability that positive, negative and the next layout read. The
        /// annotations are not rebuilt here.
        /// </summary>
        public void _updateData(IVariability varibility)
        {
            _varibilityField = varibility;
        }

        protected abstract _AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView);

        /// <summary>
        /// When no point view was given, nothing is created and the annotations stay null. Each
        /// annotation binds through its own proxy, but both proxies wrap the same agent manager for
        /// the point.
        /// </summary>
        public void _bindPointView()
        {
            if (_pointViewField != null)
            {
                {
                    _plusAnnotation=new _TemplateAnnotation<IShapePrototype>();
                    _minusAnnotation=new _TemplateAnnotation<IShapePrototype>();
                    var agentManager = _getAttachmentAgentManagerByView(_pointViewField);
                    var plusAttachmentAgent = _plusAnnotation._bind(new _ProxyAttachmentAgentManager(agentManager, this));
                    var minusAttachmentAgent = _minusAnnotation._bind(new _ProxyAttachmentAgentManager(agentManager, this));
                    // Attaching happens only when both sides resolve to one and the same non-null
                    // agent, so both halves of the bar hang on one attachment. A null agent or two
                    // different agents leave the item unattached.
                    if (plusAttachmentAgent != null && plusAttachmentAgent == minusAttachmentAgent)
                    {
                        plusAttachmentAgent._onAttached(this);
                        _parentView = _pointViewField;
                    }
                }
            }
        }

        #region _BaseCartesianOverlayItemView

        #region Conditional

        /// <summary>
        /// These assignments run after the base rules, so a value read from the Positive or
        /// Negative definition property replaces what the base step left for that side. A value is
        /// applied when it is a double or is not NaN.
        /// </summary>
        public override void _runConditionalFormatRules()
        {
            base._runConditionalFormatRules();
            var positive = _AnyTypeUtility._toNumberOrNull(_innerProperty(ErrorBarDefinition.Positive, TS<object>.Null));
            if (positive is System.Double || !Functions.isNaN(positive))
            {
                this.positive = positive;
            }
            var negative = _AnyTypeUtility._toNumberOrNull(_innerProperty(ErrorBarDefinition.Negative, TS<object>.Null));
            if (negative is System.Double || !Functions.isNaN(negative))
            {
                this.negative = negative;
            }
        }

        #endregion

        /// <summary>
        /// The subclass builds the annotation shapes here. Layout calls it only when the
        /// variability's join is non-null.
        /// </summary>
        protected abstract void _createContent();

        /// <summary>
        /// A detached item is skipped entirely. An attached one reinitializes both annotations on
        /// every layout. When join is null no content is created, but the sides are still styled
        /// and laid out.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            if (_attached())
            {

                _plusAnnotation._init();
                _minusAnnotation._init();
                var varibility = _varibility().join;
                if (varibility != null)
                {
                    _createContent();
                }

                // Plus lays out only the plus annotation, Minus only the minus annotation, and
                // Both lays out the two. Any other direction value lays out nothing.
                var direction = _getOption().direction;
                switch (direction)
                {
                    case ErrorBarDirection.Plus:
                        _layoutAnnotationAndLabel(_plusAnnotation, render, context);
                        break;
                    case ErrorBarDirection.Minus:
                        _layoutAnnotationAndLabel(_minusAnnotation, render, context);
                        break;
                    case ErrorBarDirection.Both:
                        _layoutAnnotationAndLabel(_plusAnnotation, render, context);
                        _layoutAnnotationAndLabel(_minusAnnotation, render, context);
                        break;
                }
            }
        }

        private void _layoutAnnotationAndLabel(_TemplateAnnotation<IShapePrototype> pm, IRender render, IRenderContext context)
        {
            _layoutAnnotation(pm);
            pm._layout(render, context);
        }

        /// <summary>
        /// The overlay's shared annotation style is cloned before the item's own style options are
        /// applied, so per-item overrides do not change the style that other items start from.
        /// </summary>
        private void _layoutAnnotation(IAnnotation pm)
        {
            {
                var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_errorBarOverlayView()._annotationStyle());
                _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);

                pm._applyCustomStyle(style);
            }
        }

        /// <summary>
        /// The item is hidden whenever its parent point is hidden. Otherwise the base visibility
        /// rule decides.
        /// </summary>
        public override bool _isVisible()
        {
            {
                var _parentView = this._parentView;
                if (_parentView != null && !_parentView._isVisible())
                    return false;
                else
                    return base._isVisible();
            }
        }

        /// <summary>
        /// A filtered item is still laid out but is not drawn. The direction selects the sides the
        /// same way as in layout.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_attached() && !(_filtered))
            {
                var direction = _getOption().direction;
                switch (direction)
                {
                    case ErrorBarDirection.Plus:
                        _renderAnnotationAndLabel(_plusAnnotation,render, context);
                        break;
                    case ErrorBarDirection.Minus:
                        _renderAnnotationAndLabel(_minusAnnotation,render, context);
                        break;
                    case ErrorBarDirection.Both:
                        _renderAnnotationAndLabel(_plusAnnotation,render, context);
                        _renderAnnotationAndLabel(_minusAnnotation,render, context);
                        break;
                }
            }
        }

        private void _renderAnnotationAndLabel(_TemplateAnnotation<IShapePrototype> pm,IRender render, IRenderContext context)
        {
            pm._render(render, context);
        }

        #endregion

        /// <summary>
        /// A hit needs a matching z level and an item that is attached, not filtered and visible.
        /// The plus side is tested first, for any direction other than Minus. If the prediction
        /// rejects a plus hit, null is returned without trying the minus side.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            if (!(_attached() && !(_filtered) && _isVisible()))
            {
                return null;
            }
            var direction = _getOption().direction;
            if (direction!=ErrorBarDirection.Minus)
            {
                var annotation = _plusAnnotation;
                if (annotation != null && annotation._containStroke(point))
                {
                    var result = new HitTestResult(point, this, this, ElementType.ErrorBarOverlayItem, null);
                    if (prediction!= null && prediction.predicate(result)==false)
                        return null;
                    return result;
                }
            }

            // The minus side is tested only for Both or Minus, so a Plus bar never reports a hit
            // on its minus stroke.
            if (direction==ErrorBarDirection.Both || direction == ErrorBarDirection.Minus)
            {
                var annotation = _minusAnnotation;
                if (annotation != null && annotation._containStroke(point))
                {
                    var result = new HitTestResult(point, this, this, ElementType.ErrorBarOverlayItem, null);
                    if (prediction!= null && prediction.predicate(result)==false)
                        return null;
                    return result;
                }
            }
            return null;
        }


        /// <summary>
        /// The item answers its own error bar item interface name with itself, and every other name
        /// is passed to the base view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case ViewTypes.IErrorBarCartesianOverlayItemView:
                    return this;
                default:
                    return base.queryInterface(name);
            }
        }
    }
}
