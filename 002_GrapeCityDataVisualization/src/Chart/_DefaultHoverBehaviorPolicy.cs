/*
 * Provides the default hover behavior: a shared policy whose _changeVisualViewOrder flag is true.
 * Its comparer sorts hovered views after the rest, then floated point views after non-floated
 * ones.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultHoverBehaviorPolicy: IHoverBehaviorPolicy
    {
        private IComparer<IView> _visualViewOrderComparerField;
        private bool _changeVisualViewOrderField;
        /// <summary>
        /// A single shared instance, also returned as the fallback by the hover behavior policy
        /// builder collection.
        /// </summary>
        public static readonly _DefaultHoverBehaviorPolicy _defaultPolicy = new _DefaultHoverBehaviorPolicy();

        public IComparer<IView> _visualViewOrderComparer
        {
            get
            {
                return this._visualViewOrderComparerField;
            }
            private set
            {
                this._visualViewOrderComparerField = value;
            }
        }

        public bool _changeVisualViewOrder
        {
            get
            {
                return this._changeVisualViewOrderField;
            }
            private set
            {
                this._changeVisualViewOrderField = value;
            }
        }

        public _DefaultHoverBehaviorPolicy()
        {
            this._visualViewOrderComparer = new _VisualViewOrderComparer();
            this._changeVisualViewOrder = true;
        }
    }

    class _VisualViewOrderComparer: IComparer<IView>
    {
        /// <summary>
        /// Returns a positive value when a should sort after b. Hover decides first and float only
        /// breaks ties. Example: a hovered and b floated but not hovered gives 1 from the hover
        /// test. Two hovered views where only a is floated give 0 from the hover test, then 1.
        /// </summary>
        public double _compare(IView a, IView b)
        {
            int result = 0;

            result = this._compareHover(a, b);

            if (result != 0) return result;

            result = this._compareFloat(a, b);


            return result;

        }
        /// <summary>
        /// Returns 1 when only a is hovered, -1 when only b is, and 0 when both or neither are;
        /// _compareFloat follows the same pattern.
        /// </summary>
        private int _compareHover(IView a, IView b)
        {
            if (this._isHover(a))
            {
                return this._isHover(b) ? 0 : 1;
            }
            else
            {
                return this._isHover(b) ? -1 : 0;
            }
        }

        private int _compareFloat(IView a, IView b)
        {
            if (this._isFloat(a))
            {
                return this._isFloat(b) ? 0 : 1;
            }
            else
            {
                return this._isFloat(b) ? -1 : 0;
            }
        }

        /// <summary>
        /// Views that are not IHoverView count as not hovered, and views that are not IPointView
        /// count as not floated.
        /// </summary>
        private bool _isHover(IView a)
        {
            return a is IHoverView ? (a as IHoverView)._isHover() : false;
        }

        private bool _isFloat(IView a)
        {
            return a is IPointView ? (a as IPointView)._floated : false;
        }
    }
}
