/*
 * Represents one tick label on a chart axis as a view that can be measured, laid out, drawn,
 * hit-tested, hovered and restyled by conditional-formatting rules. Its text is rendered by a
 * lazily created text view. That text view is built from a style cached on first use, and from
 * overflow and alignment values resolved through the label, plot-area and global config options.
 * Layout code feeds in the rotation angle, anchor point, rotated bounds, overlap flag and
 * automatic overflow. Labels can form a parent/child tree for hierarchical axes. `relatedModels`
 * finds the Cartesian points whose x value and index match this label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAxisLabelView : _BaseView<IAxisView>, IAxisHierarchicalLabelView, IAxisLabelView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IOverlapLabelView, ILabelView, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAxisLabelModel, ITreeNode<IAxisHierarchicalLabelView>, IShapeModel
    {
        /// <summary>
        /// Cached result of `_id()`, built on first request and reused afterwards.
        /// </summary>
        private string _id1;
        private bool _hover;
        private GrapeCity.DataVisualization.Options.ITextStyleOption _textStyle;
        private GrapeCity.DataVisualization.Options.TextOverflow? _autoOverflow;
        private ITextView __textView;
        /// <summary>
        /// Set when the automatic overflow changes, so the next `_measure` rebuilds the text view;
        /// the text view receives its overflow value only when it is constructed.
        /// </summary>
        private bool __isTextViewDirty = false;
        private double? _textAngle;
        private IPoint _textLocation;
        /// <summary>
        /// Starts as a zero-sized rectangle, so hit tests miss until layout sets real bounds.
        /// </summary>
        private IRectangleShape _rotatedRectangle = new _RectangleShape(0, 0, 0, 0, 0);
        protected string _label;
        private IStyle _style = null;
        private IStyle _hoverStyle = null;
        protected List<string> _wordSeparators;
        private IAxisHierarchicalLabelView _parent;
        private readonly List<IAxisHierarchicalLabelView> _children;
        /// <summary>
        /// Three-state: null means overlap has not been decided, true hides the label in
        /// `_isVisible`, false keeps it visible.
        /// </summary>
        private bool? _overlap;
        public List<GrapeCity.DataVisualization.Options.DataValueType> _keys { get; private set; }
        public _BaseAxisLabelView(IAxisView axisView, string label, GrapeCity.DataVisualization.Options.DataValueType value, List<GrapeCity.DataVisualization.Options.DataValueType> keys, List<string> wordSeparators = null) : base(axisView)
        {
            this._value = value;
            this._label = label;
            this._keys = keys;
            this._wordSeparators = wordSeparators;
            this._parent = null;
            this._children = new List<IAxisHierarchicalLabelView>();
            this._overlap = null;
            // Runs after the fields are set, because `_applyOption` reads the axis definition
            // through the owner passed to the base constructor.
            this._applyOption();
        }
        /// <summary>
        /// Links both directions: this label records the parent and appends itself to the parent's
        /// child list. Calling it twice adds this label to the list twice.
        /// </summary>
        public void _setParent(IAxisHierarchicalLabelView parent)
        {
            this._parent = parent;
            List<IAxisHierarchicalLabelView> children = parent._getChildren();
            children.push(this);
        }
        public IAxisHierarchicalLabelView _getParent()
        {
            return this._parent;
        }
        public List<IAxisHierarchicalLabelView> _getChildren()
        {
            return this._children;
        }
        /// <summary>
        /// Pushes the new hover state into the text view, creating the text view first if it does
        /// not exist yet.
        /// </summary>
        protected void _onHoverChanged()
        {
            this._textView()._updateHover(this._isHover());
        }
        /// <summary>
        /// Concatenates the value's string form with the label and hashes the result. Two labels on
        /// one axis with equal value and text therefore get the same identity.
        /// </summary>
        protected virtual string _createIdentityContent()
        {
            string content = _DataValueTypeUtility._toSystemString(this._value) + this.label;
            return _Utility._hashCode("" + content);
        }
        public bool hover
        {
            get
            {
                return this._isHover();
            }
            set
            {
                this._updateHover(value);
            }
        }
        public GrapeCity.DataVisualization.Options.DataValueType _value { get; private set; }
        public virtual string label
        {
            get
            {
                return this._label;
            }
        }
        public double? _getTextAngle()
        {
            return this._textAngle;
        }
        public void _setTextAngle(double? value)
        {
            this._textAngle = value;
        }
        public IPoint _getTextLocation()
        {
            return this._textLocation;
        }
        public void _setTextLocation(IPoint value)
        {
            this._textLocation = value;
        }
        public IRectangleShape _getRotatedRectangle()
        {
            return this._rotatedRectangle;
        }
        /// <summary>
        /// Replaces the stored rectangle only when the new one differs by `equalsWith`; an equal
        /// rectangle leaves the existing instance in place.
        /// </summary>
        public void _setRotatedRectangle(IRectangleShape value)
        {
            if (!this._rotatedRectangle.equalsWith(value))
            {
                this._rotatedRectangle = value;
            }
        }
        /// <summary>
        /// Builds the style once from an empty base, then caches it, so option changes made after
        /// the first call are not picked up. Text style is applied from the plot area, then the
        /// global config, then this label's own text style. Line and fill styles are applied from
        /// the axis option, then the config, then the plot area.
        /// </summary>
        private IStyle _getStyle()
        {
            if (this._style == null)
            {
                double? defaultStyle = null;
                IStyle style = _StyleUtility._buildStyle(defaultStyle, null, defaultStyle, null, defaultStyle, null, null);
                _OptionUtility._applyTextStyleOption(style, this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getPlotAreaOption().textStyle);
                _OptionUtility._applyTextStyleOption(style, this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(style, this._textStyle);
                _OptionUtility._applyLineStyleFromStyleOption(style, this._getAxisView()._getDefinition()._option.style);
                _OptionUtility._applyLineStyleFromStyleOption(style, this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getDvConfigOption().style);
                _OptionUtility._applyLineStyleFromStyleOption(style, this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getPlotAreaOption().style);
                _OptionUtility._applyFillStyleFromStyleOption(style, this._getAxisView()._getDefinition()._option.style);
                _OptionUtility._applyFillStyleFromStyleOption(style, this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getDvConfigOption().style);
                _OptionUtility._applyFillStyleFromStyleOption(style, this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getPlotAreaOption().style);
                this._style = style;
            }
            return this._style;
        }
        /// <summary>
        /// Built once and cached in `_hoverStyle`. When the hover style is still null after the
        /// axis hover option step, a clone of the normal style is used.
        /// </summary>
        private IStyle _getHoverStyle()
        {
            if (this._hoverStyle == null)
            {
                IStyle hoverStyle = null;
                if (this._getAxisView()._getDefinition()._option.hoverStyle != null)
                {
                    GrapeCity.DataVisualization.Options.ITextStyleOption axisHoverStyleOption = this._getAxisView()._getDefinition()._option.hoverStyle;
                    _OptionUtility._applyTextStyleOption(hoverStyle, axisHoverStyleOption);
                }
                if (hoverStyle == null)
                {
                    hoverStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(this._getStyle());
                }
                this._hoverStyle = hoverStyle;
            }
            return this._hoverStyle;
        }
        /// <summary>
        /// Resolves overflow in this order: the label's own text style, the automatic overflow set
        /// by layout, the plot-area text style, and the config text style. When all of these are
        /// null it falls back to the enum's default value. `_textStyle` is never null here, because
        /// `_applyOption` always assigns it.
        /// </summary>
        public GrapeCity.DataVisualization.Options.TextOverflow _textOverflow()
        {
            GrapeCity.DataVisualization.Options.TextOverflow? textOverflow = this._textStyle.overflow;
            if (textOverflow == null)
            {
                textOverflow = this._autoOverflow;
            }
            ICoordinateSystemDefinition coordinateSystemDefinition = this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
            if ((textOverflow == null) && (coordinateSystemDefinition._getPlotAreaOption().textStyle != null))
            {
                textOverflow = coordinateSystemDefinition._getPlotAreaOption().textStyle.overflow;
            }
            if ((textOverflow == null) && (coordinateSystemDefinition._getDvConfigOption().textStyle != null))
            {
                textOverflow = coordinateSystemDefinition._getDvConfigOption().textStyle.overflow;
            }
            return _EnumExtension._toNonNullEnum(textOverflow, default(GrapeCity.DataVisualization.Options.TextOverflow));
        }
        /// <summary>
        /// Same fallback chain as `_textOverflow`, but without the automatic overflow step and
        /// without a final default, so it can return null.
        /// </summary>
        private GrapeCity.DataVisualization.Options.HAlign? _textAlignment()
        {
            ICoordinateSystemDefinition coordinateSystemDefinition = this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
            GrapeCity.DataVisualization.Options.HAlign? alignment = this._textStyle.alignment;
            if ((alignment == null) && (coordinateSystemDefinition._getPlotAreaOption().textStyle != null))
            {
                alignment = coordinateSystemDefinition._getPlotAreaOption().textStyle.alignment;
            }
            if ((alignment == null) && (coordinateSystemDefinition._getDvConfigOption().textStyle != null))
            {
                alignment = coordinateSystemDefinition._getDvConfigOption().textStyle.alignment;
            }
            return alignment;
        }
        /// <summary>
        /// Created on first use from the label text, the resolved overflow, the vertically middle
        /// alignment, both styles and the word separators. Later changes to any of these reach it
        /// only if the cached view is discarded, as `_measure` does when the dirty flag is set.
        /// </summary>
        public ITextView _textView()
        {
            if (this.__textView == null)
            {
                this.__textView = new _TextView(this, this.label, this._textOverflow(), null, default(GrapeCity.DataVisualization.Options.HAlign), GrapeCity.DataVisualization.Options.VAlign.Middle, this._getStyle(), this._getHoverStyle(), this._textAlignment(), this._wordSeparators);
            }
            return this.__textView;
        }
        /// <summary>
        /// A label is visible only when the base view is visible and overlap is either undecided
        /// (null) or false.
        /// </summary>
        public override bool _isVisible()
        {
            if (base._isVisible())
            {
                if (this._overlap != null)
                {
                    return this._overlap == false;
                }
                return true;
            }
            return false;
        }
        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // Drops the cached text view so that `_textView()` rebuilds it with the current
            // `_textOverflow()`; the flag is then cleared so the rebuild happens only once per
            // change.
            if (this.__isTextViewDirty == true)
            {
                this.__textView = null;
                this.__isTextViewDirty = false;
            }
            return this._textView()._measure(render, suggestedSize);
        }
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._textView()._layout(render, rectangle, context);
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Rotation is applied only when an angle is set, that angle is non-zero and an anchor
            // location exists; every other case clears any earlier transform. For example, an
            // angle of 90 degrees becomes a rotation of π/2 radians around `_getTextLocation()`.
            if (this._getTextAngle() != null)
            {
                if (this._getTextAngle() != 0 && this._getTextLocation() != null)
                {
                    IMatrix textObjectTransform = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian((double)this._getTextAngle()), this._getTextLocation());
                    this._textView()._transform = textObjectTransform;
                }
                else
                {
                    this._textView()._transform = null;
                }
            }
            else
            {
                this._textView()._transform = null;
            }
            this._textView()._render(render, context);
        }
        /// <summary>
        /// Answers with itself for its two own interface names and defers every other name to the
        /// base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name != "_baseAxisLabelView" && name != "iAxisLabelView")
            {
                return base.queryInterface(name);
            }
            return this;
        }
        /// <summary>
        /// Copies the axis text style rather than using it directly, so merging `labelStyle` into
        /// the copy leaves the axis option unchanged. With no axis text style, an empty option
        /// object is used, which keeps `_textStyle` non-null.
        /// </summary>
        private void _applyOption()
        {
            GrapeCity.DataVisualization.Options.ITextStyleOption axisLabelStyleOption = this._getAxisView()._getDefinition()._option.textStyle;
            GrapeCity.DataVisualization.Options._TextStyleOption axisLabelStyle = axisLabelStyleOption != null ? (GrapeCity.DataVisualization.Options._TextStyleOption)(object)_TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(axisLabelStyleOption) : new GrapeCity.DataVisualization.Options._TextStyleOption();
            this._textStyle = axisLabelStyle;
            if (this._getAxisView()._getDefinition()._option.labelStyle != null)
            {
                _TextStyleOptionExtension._mergeToInternalTextStyleOption(axisLabelStyle, this._getAxisView()._getDefinition()._option.labelStyle);
            }
        }
        /// <summary>
        /// Delegates entirely to the layout policy, testing whether the label text can word-wrap
        /// within the suggested width.
        /// </summary>
        public bool _canLabelWrap(IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            if (!axisLabelLayoutPolicy._canWordWrap(this.label, suggestedSize.width, render))
            {
                return false;
            }
            return true;
        }
        public GrapeCity.DataVisualization.Options.TextOverflow? _getAutoOverflow()
        {
            return this._autoOverflow;
        }
        /// <summary>
        /// Marks the text view dirty only on an actual change, so repeated layout passes that set
        /// the same value do not force a rebuild.
        /// </summary>
        public void _setAutoOverflow(GrapeCity.DataVisualization.Options.TextOverflow? value)
        {
            GrapeCity.DataVisualization.Options.TextOverflow? prevValue = this._autoOverflow;
            GrapeCity.DataVisualization.Options.TextOverflow? nextValue = value;
            if (prevValue != nextValue)
            {
                this._autoOverflow = value;
                this.__isTextViewDirty = true;
            }
        }
        /// <summary>
        /// Hits only when the z-level matches, the point lies inside the rotated rectangle, and the
        /// label is visible. When a prediction is supplied, it must also accept the result.
        /// Otherwise the method returns null.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            IRectangleShape rotatedRectangle = this._getRotatedRectangle();
            if (rotatedRectangle != null)
            {
                if (_ShapeUtil._shapeContainsPoint(rotatedRectangle, point) && this._visible)
                {
                    IHitTestResult result = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.AxisLabel, null);
                    if (prediction == null || (prediction != null && prediction.predicate(result)))
                    {
                        return result;
                    }
                }
            }
            return null;
        }
        public IAxisView _getAxisView()
        {
            return this._owner;
        }
        public bool? _getOverlap()
        {
            return this._overlap;
        }
        public void _setOverlap(bool? value)
        {
            this._overlap = value;
        }
        public bool _isHover()
        {
            return this._hover;
        }
        public void _updateHover(bool value)
        {
            if (this._hover != value)
            {
                this._hover = value;
                this._onHoverChanged();
            }
        }
        /// <summary>
        /// Prefixes the axis id so that labels with the same content on different axes get distinct
        /// ids.
        /// </summary>
        public string _id()
        {
            if (this._id1 == null)
            {
                this._id1 = this._getAxisView()._id() + this._createIdentityContent();
            }
            return this._id1;
        }
        /// <summary>
        /// The rule evaluates itself against this label; any matching actions come back through
        /// `_setRuleActionPropertyValue`.
        /// </summary>
        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }
        public void _afterApplyConditionFormattingRules()
        {
        }
        /// <summary>
        /// Applies a dotted rule-action path. A single segment goes to `_setRuleActionValue`.
        /// Otherwise the first segment selects a sub-object, intermediate segments walk into it,
        /// and the last segment names the property to set. Example: "textStyle.color" splits to
        /// ["textStyle","color"], resolves `textStyle`, skips the loop because only one segment
        /// remains, and sets `color` on the text style.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
        {
            if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
            {
                return;
            }
            List<string> propertyNameArray = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
            string propertyName = propertyNameArray[0];
            if (propertyNameArray.Count == 1)
            {
                this._setRuleActionValue(propertyName, ruleActionPropertyValue);
                return;
            }
            // Only "textStyle" resolves to an object; any other first segment yields null, and
            // then nothing is set.
            object currentObject = this._getRuleActionObject(propertyName);
            List<string> propertyObjectPath = propertyNameArray.slice(1);
            for (int i = 0; i < propertyObjectPath.Count - 1; i += 1)
            {
                string subPath = propertyObjectPath[i];
                // An intermediate object that handles rule actions itself receives the path after
                // the first segment, joined again with dots, and the walk stops there.
                if (currentObject is ISupportConditionalFormattingRuleActionPropertyAccessor)
                {
                    (currentObject as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(string.Join(".", propertyObjectPath), ruleActionPropertyValue);
                    return;
                }
                // A missing intermediate value ends the update silently rather than failing.
                currentObject = _RuleActionUtility._getValueFromPath(currentObject, subPath);
                if (currentObject == null)
                {
                    return;
                }
            }
            if (currentObject != null)
            {
                _Utility._setPropertyValue(currentObject, propertyObjectPath[propertyObjectPath.Count - 1], ruleActionPropertyValue);
            }
        }
        protected void _setRuleActionValue(string seriesPropertyName, object value)
        {
            // Only "hover" is recognised; the value is converted to a boolean and goes through the
            // hover setter, so the text view updates only if the state changes.
            switch (seriesPropertyName)
            {
                case "hover":
                    this.hover = _Utility._anyObjectToBoolean(value);
                    break;
            }
        }
        protected object _getRuleActionObject(string seriesPropertyName)
        {
            switch (seriesPropertyName)
            {
                case "textStyle":
                    return this.textStyle;
            }
            return null;
        }
        public string _getText()
        {
            return this._label;
        }
        public GrapeCity.DataVisualization.Options.DataValueType value
        {
            get
            {
                return this._value;
            }
        }
        public GrapeCity.DataVisualization.Options.ITextStyleOption textStyle
        {
            get
            {
                return this._textStyle;
            }
        }
        /// <summary>
        /// Collects point views, from every Cartesian plot in the coordinate system, whose x value
        /// equals this label's value and whose x-value index equals this label's position plus one.
        /// </summary>
        public virtual List<IViewModel> relatedModels()
        {
            int axisLabelIndex = default;
            GrapeCity.DataVisualization.Options.DataValueType axisLabelValue = default;
            List<IViewModel> relatedPointViews = default;
            // Local callbacks share `axisLabelIndex`, `axisLabelValue` and `relatedPointViews`
            // with the enclosing method, so these are assigned before the traversal begins.
            void traverseCallbackCartesianGroup(ICartesianGroupView groupView, ITraverseContext context)
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>(traverseCallbackCartesianSeries, null);
            }
            void traverseCallbackCartesianSeries(ICartesianSeriesView seriesView, ITraverseContext context)
            {
                foreach (ICartesianPointView pointView in seriesView._getCartesianPointViews())
                {
                    double? pointIndex = pointView._getXValueIndex();
                    if (_DataValueTypeUtility._equalsWith(pointView._getXValue(), axisLabelValue) && pointIndex == axisLabelIndex)
                    {
                        relatedPointViews.push(pointView);
                    }
                }
            }
            relatedPointViews = new List<IViewModel>();
            // Example: the third label in the axis's label list has position 2, so it matches
            // points whose `_getXValueIndex()` is 3.
            axisLabelIndex = this._getAxisView()._labelViews().indexOf((IAxisLabelView)this) + 1;
            axisLabelValue = this._value;
            foreach (IPlotView plotView in this._getAxisView()._getCoordinateSystemView()._getPlotViews())
            {
                // Non-Cartesian plots are skipped, so they never contribute related points.
                if (plotView is ICartesianPlotView)
                {
                    ICartesianPlotView cartesianPlotView = plotView as ICartesianPlotView;
                    cartesianPlotView._traverseCartesianGroupView<ITraverseContext>(traverseCallbackCartesianGroup, null);
                }
            }
            return relatedPointViews;
        }
        /// <summary>
        /// Returns a clone of the rotated rectangle, so callers cannot change the bounds that hit
        /// testing uses.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                return new List<IShape>() { this._getRotatedRectangle().clone() };
            }
        }
        public GrapeCity.DataVisualization.Options.ElementType type
        {
            get
            {
                return GrapeCity.DataVisualization.Options.ElementType.AxisLabel;
            }
        }
        public IViewModel parent
        {
            get
            {
                return this._getAxisView();
            }
        }
    }
}
