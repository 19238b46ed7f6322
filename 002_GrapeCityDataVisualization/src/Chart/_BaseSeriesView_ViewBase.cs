/*
 * Implements the view state of a series: hover flag, selection, identity and
 * conditional-formatting rule actions. Selection has no flag of its own; it is read from and
 * written to every point view. The id is the plot view's id plus subclass identity content, cached
 * on first use. Rule actions arrive as slash-separated property paths. A one-segment path goes to
 * _setRuleActionValue, while longer paths are resolved from the object returned by
 * _getRuleActionObject.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _BaseSeriesView<TDefinition,TOwnerView,TData, TPointView>
    {        
        bool _hover;

        public ElementType type => ElementType.Series;

        public bool _isHover()
        {
            return _hover;
        }

        public void _updateHover(bool value)
        {
            if (_hover == value)
                return;

            _hover = value;
        }

        /// <summary>
        /// A series with no point views counts as selected, because the loop never finds an
        /// unselected point.
        /// </summary>
        public bool _isSelected()
        {
            foreach (var pointView in _getPointViews())
            {
                if (!pointView._isSelected())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the value to each point; nothing about the series itself is stored.
        /// </summary>
        public void _updateSelected(bool value)
        {
            foreach (var pointView in _getPointViews())
            {
                pointView._updateSelected(value);
            }
        }

        public string _id()
        {
            // Building happens only once; cloneId may already have filled the field.
            if (_editorId == null)
            {
                _editorId = _getPlotView()._id() + _createIdentityContent();
            }

            return _editorId;
        }

        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }

        public void _afterApplyConditionFormattingRules()
        {

        }

        /// <summary>
        /// Example: "style/fill" slices to ["style", "fill"], so target is the style model and
        /// newSlice is ["fill"]. The loop runs zero times, and "fill" is then set on the style. A
        /// null or empty name does nothing.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, System.Object ruleActionPropertyValue)
        {
            if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
                return;

            var slice = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);

            string seriesPropertyName = slice[0];

            int index = 0;

            if (slice.Count == 1)
            {
                _setRuleActionValue(seriesPropertyName, ruleActionPropertyValue);

                return;
            }

            // Names other than "style" give null here, so the final set is skipped.
            object target = this._getRuleActionObject(seriesPropertyName);

            var newSlice = slice.slice(1);

            // The last segment is kept out of the loop because it names the property to set, not
            // an object to step into.
            for (index = 0; index < newSlice.Count - 1; index++)
            {
                var name = newSlice[index];

                // When an intermediate object can handle rule actions itself, the path after the
                // first segment, joined with "/", is handed to it and this method stops.
                if (target is ISupportConditionalFormattingRuleActionPropertyAccessor)
                {
                    (target as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(newSlice.join("/"), ruleActionPropertyValue);

                    return;
                }

                target = _RuleActionUtility._getValueFromPath(target, name);

                // A missing step along the path ends the action without an error.
                if (target == null)
                    return;
            }

            if (target != null)
            {
                _Utility._setPropertyValue(target, newSlice[newSlice.Count - 1], ruleActionPropertyValue);
            }
        }

        /// <summary>
        /// Names other than color, selected and hover are ignored. A color value can throw
        /// OptionError through _getColor.
        /// </summary>
        protected virtual void _setRuleActionValue(string seriesPropertyName, System.Object value)
        {
            switch (seriesPropertyName)
            {
                case "color":
                    // Going through the color property stores the value as the explicit series
                    // color.
                    color = _getColor(value);
                    break;
                case "selected":
                    // Going through the selected property applies the value to every point view.
                    selected = _Utility._anyObjectToBoolean(value);
                    break;
                case "hover":
                    hover = _Utility._anyObjectToBoolean(value);
                    break;
            }
        }

        protected object _getRuleActionObject(string seriesPropertyName)
        {
            switch (seriesPropertyName) 
            { 
                case "style": 
                    return style; 
                default:
                    return null; 
            }
        }
    }
}
