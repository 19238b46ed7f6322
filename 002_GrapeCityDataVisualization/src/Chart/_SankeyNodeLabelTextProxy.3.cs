// Built copies of the Sankey node tooltip proxies, moved unchanged from BuildInBehaviorsRefactoring.out.cs.
using dt = dq;
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Supplies template token values for radial Sankey node tooltips. The node value and weight
    /// are returned directly, and indexed incoming or outgoing flows are passed on to
    /// _generateBahavior.
    /// </summary>
    public class _SankeyRadialNodeTooltipTextProxy : _SankeyNodeTooltipTextProxy<ISankeyRadialNodeView>
    {
        public _SankeyRadialNodeTooltipTextProxy(ISankeyRadialNodeView nodeView, IStringFormatting stringFormatting)
            : base(nodeView, stringFormatting)
        {
        }
        /// <summary>
        /// The token is compared in order with four strings fetched through dt.j. The first two
        /// give the node's _value and its weight. The third and fourth index the incoming and
        /// outgoing flows. Any other token gives null.
        /// </summary>
        public override IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                // A null token gives null before any comparison is made.
                return null;
            }

            if (token == dt.j("501", 60806))
            {
                return new _DataValueInfo(this._nodeView._value, this._stringFormatting);
            }
            if (token == dt.j("502", 58746))
            {
                // The node's weight is cast to DataValueType so it is formatted like the node
                // value.
                return new _DataValueInfo((DataValueType)this._nodeView._weight(), this._stringFormatting);
            }
            if (token == dt.j("503", 63693))
            {
                // The flow tokens need an index. Without one, they fall through the remaining
                // checks and end with null.
                if (index != null)
                {
                    // The index arrives as a double and is truncated toward zero, so 1.7 selects
                    // flow 1.
                    int i = (int)(double)index.Value;
                    // An incoming flow is described by its source node (useSource true), and an
                    // outgoing flow by its target node (useSource false).
                    return this._generateBahavior(this._nodeView._incomes.get(i), path, true, this._stringFormatting);
                }
            }
            if (token == dt.j("504", 58246))
            {
                if (index != null)
                {
                    int i = (int)(double)index.Value;
                    return this._generateBahavior(this._nodeView._outcomes.get(i), path, false, this._stringFormatting);
                }
            }
            return null;
        }
        /// <summary>
        /// Reads one of two paths from a flow, each matched against a string from dt.j. The first
        /// path gives the value of the source or target node, chosen by useSource. The second gives
        /// the flow's weight. A null flow or any other path gives null.
        /// </summary>
        private IValue _generateBahavior(ISankeyRadialFlowView flow, string path, bool useSource, IStringFormatting stringFormatting)
        {
            if (flow != null)
            {
                if (path == dt.j("505", 61486))
                {
                    return new _DataValueInfo((useSource ? flow._source : flow._target)._value, stringFormatting);
                }
                if (path == dt.j("506", 61165))
                {
                    return new _DataValueInfo((DataValueType)flow._weight, stringFormatting);
                }
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Same token rules as the radial proxy, but for xy Sankey nodes and flows.
    /// </summary>
    public class _SankeyXyNodeTooltipTextProxy : _SankeyNodeTooltipTextProxy<ISankeyXyNodeView>
    {
        public _SankeyXyNodeTooltipTextProxy(ISankeyXyNodeView nodeView, IStringFormatting stringFormatting)
            : base(nodeView, stringFormatting)
        {
        }
        /// <summary>
        /// The four tokens are checked in the same order as in the radial proxy: value, weight,
        /// indexed incomes, then indexed outcomes. A missing index or an unknown token gives null.
        /// </summary>
        public override IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            if (token == dt.j("507", 60234))
            {
                return new _DataValueInfo(this._nodeView._value, this._stringFormatting);
            }
            if (token == dt.j("508", 62159))
            {
                return new _DataValueInfo((DataValueType)this._nodeView._weight(), this._stringFormatting);
            }
            if (token == dt.j("509", 58242))
            {
                if (index != null)
                {
                    int i = (int)(double)index.Value;
                    return this._generateBahavior(this._nodeView._incomes.get(i), path, true, this._stringFormatting);
                }
            }
            if (token == dt.j("510", 58820))
            {
                if (index != null)
                {
                    int i = (int)(double)index.Value;
                    return this._generateBahavior(this._nodeView._outcomes.get(i), path, false, this._stringFormatting);
                }
            }
            return null;
        }
        private IValue _generateBahavior(ISankeyXyFlowView flow, string path, bool useSource, IStringFormatting stringFormatting)
        {
            if (flow != null)
            {
                if (path == dt.j("511", 61847))
                {
                    // For an outgoing flow with no target, the value becomes null instead of
                    // failing. It is then wrapped as a null data value.
                    var value =
                        useSource == true ?
                            (DataValueType)flow._source._value
                            :
                            (flow._target != null ?
                                (DataValueType)flow._target._value
                                :
                                null);
                    return new _DataValueInfo((DataValueType)value, stringFormatting);
                }
                if (path == dt.j("512", 63498))
                {
                    return new _DataValueInfo((DataValueType)flow._weight, stringFormatting);
                }
            }
            return null;
        }
    }
}
