/*
 * Builds a tree of text pieces for a formula, lays it out, and draws it. Each node has its own
 * text and three kinds of child: joined pieces written right after it with no gap, an optional
 * exponent drawn smaller and raised, and appended pieces each set off by a gap. preview must run
 * first: it applies the style, measures every node into a box whose bottom is at y = 0, and keeps
 * the style. translate then moves all the boxes, and render draws each node at its box. toString
 * gives a plain-text form of the same tree.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class Expression
    {
        /// <summary>
        /// Text of this node alone. An empty string draws nothing and measures as zero size.
        /// </summary>
        private readonly string _expr;
        /// <summary>
        /// Font scale set by _measure and reused by _render. It is 1 at the root and is divided by
        /// 1.8 at each level of exponent nesting.
        /// </summary>
        private double _scale;
        /// <summary>
        /// Despite the name, these are laid out and printed directly after this node's own text, in
        /// insertion order, with no gap or space.
        /// </summary>
        private readonly List<Expression> _previousSiblings;
        /// <summary>
        /// Exponent of this node; null means there is none.
        /// </summary>
        private Expression _pow;
        /// <summary>
        /// Printed after the exponent. toString puts a space before each one, and layout puts a gap
        /// of fontSize2 before each one.
        /// </summary>
        private readonly List<Expression> _nextSiblings;

        /// <summary>
        /// Layout rectangle set by _measure. It stays null until preview runs, and render checks
        /// for that.
        /// </summary>
        private IRectangle _box;

        private IStyle _style;

        public static Expression _plus()
        {
            return new Expression("+");
        }

        public static Expression _sub()
        {
            return new Expression("−");
        }

        public static Expression _eq()
        {
            return new Expression("=");
        }

        public static Expression _fx()
        {
            return new Expression("f(x)");
        }

        /// <summary>
        /// Builds a signed term. For num = -2.5 it gives "−" with "2.5" appended, which prints as
        /// "− 2.5". When isCof is set and the magnitude is 1, the number text is empty and only the
        /// sign remains. Zero takes the plus sign, and the number is formatted by _numberToString
        /// with the given precision and 12.
        /// </summary>
        public static Expression _addNum(double num, double precision, bool isCof = false)
        {
            var expression = (num >= 0) ? Expression._plus() : Expression._sub();
            expression.append(new Expression((isCof && System.Math.Abs(num) == 1) ? "" : DefaultNumberExpressionPolicy._numberToString(System.Math.Abs(num), precision, 12)));
            return new Expression("").join(expression);
        }

        /// <summary>
        /// Unlike _addNum, the minus is joined rather than appended, so -2.5 prints as "−2.5" with
        /// no space. With isCof, which defaults to true here, 1 gives "" and -1 gives "−".
        /// </summary>
        public static Expression _multiplyNum(double num, double precision, bool isCof = true)
        {
            if (num >= 0)
            {
                return new Expression((isCof && num == 1) ? "" : DefaultNumberExpressionPolicy._numberToString(num, precision, 12));
            }
            else
            {
                return Expression._sub().join(new Expression((isCof && num == -1) ? "" : DefaultNumberExpressionPolicy._numberToString(System.Math.Abs(num), precision, 12)));
            }
        }

        /// <summary>
        /// Wraps exp in square brackets, joined with no spaces.
        /// </summary>
        public static Expression _clps(Expression exp)
        {
            return new Expression("[").join(exp).join(new Expression("]"));
        }

        public static Expression _var(string str)
        {
            return new Expression(str);
        }

        public static Expression _sin()
        {
            return new Expression("sin");
        }

        public static Expression _cos()
        {
            return new Expression("cos");
        }

        public Expression(string expr = "")
        {
            this._expr = expr;
            this._previousSiblings = new List<Expression>();
            this._nextSiblings = new List<Expression>();
        }

        /// <summary>
        /// Returns a copy, so callers cannot move the stored box. It needs preview to have set the
        /// box first.
        /// </summary>
        public IRectangle box()
        {
            return this._box.clone();
        }

        /// <summary>
        /// Returns this, so chained join calls keep adding pieces to the same node.
        /// </summary>
        public Expression join(Expression exp)
        {
            this._previousSiblings.Add(exp);
            return this;
        }

        public Expression raise(Expression pow)
        {
            this._pow = pow;
            return this;
        }

        /// <summary>
        /// Returns the argument, not this, so a chained append continues from the new node.
        /// </summary>
        public Expression append(Expression expr)
        {
            this._nextSiblings.Add(expr);
            return expr;
        }

        /// <summary>
        /// Example: node "x" raised to "2", with an appended node "+ 1", gives "x{2} + 1". An
        /// exponent whose text is empty is left out.
        /// </summary>
        public string toString()
        {
            var previousSiblingsExpr = string.Join("", this._previousSiblings.Select(x => x.toString()));
            var expr = this._expr + previousSiblingsExpr;
            if (this._pow != null)
            {
                var pow = this._pow.toString();
                if (pow != null && pow != "")
                {
                    expr = expr + "{" + this._pow.toString() + "}";
                }
            }
            foreach (var nextSibling in this._nextSiblings)
            {
                expr = expr + " " + nextSibling.toString();
            }
            return expr;
        }

        /// <summary>
        /// left and top give this node's bottom-left corner, and top acts as the baseline because
        /// the box ends there. Width grows left to right: own text, then joined pieces, then the
        /// exponent, then a gap of fontSize2 and the width of each appended piece. Height is the
        /// tallest piece plus any part of the exponent that sticks out above.
        /// </summary>
        private void _measure(IRender render, double scale, double left, double top, double powerOffset, double fontSize2)
        {
            this._scale = scale;

            string fontSizeExpr;
            ISize exprSize;
            var stringExpr = this._expr;
            if (stringExpr.Length > 0)
            {
                fontSizeExpr = render.fontSize;
                // Measures the text at the node's scaled font, then restores the font so siblings
                // and the caller are unaffected.
                render.fontSize = _StyleUtility._scaleVisualValue(fontSizeExpr, scale);
                exprSize = render.measureSingleLineString(stringExpr);
                render.fontSize = fontSizeExpr;
            }
            else
            {
                exprSize = DrawingFactory.buildSize(0, 0);
            }

            double w_expr = exprSize.width;
            double h_expr = exprSize.height;

            foreach (var _n in this._previousSiblings)
            {
                _n._measure(render, scale, left + w_expr, top, powerOffset, fontSize2);
                var n = _n;

                var stringSize = n._box.size;

                h_expr = System.Math.Max(h_expr, stringSize.height);
                w_expr = w_expr + stringSize.width;
            }
            if (this._pow != null)
            {
                // The exponent is measured at scale / 1.8. Its bottom sits powerOffset below the
                // top of what has been measured so far, so only the part above that line adds to
                // the height.
                this._pow._measure(render, scale / 1.8, left + w_expr, top - h_expr + powerOffset, powerOffset, fontSize2);
                var size_pow = this._pow._box.size;
                h_expr += System.Math.Max(size_pow.height - powerOffset, 0);
                w_expr += size_pow.width;
            }

            foreach (var _n in this._nextSiblings)
            {
                w_expr += fontSize2;
                _n._measure(render, scale, left + w_expr, top, powerOffset, fontSize2);
                var n = _n;

                var stringSize = n._box.size;

                h_expr = System.Math.Max(h_expr, stringSize.height);
                w_expr = w_expr + stringSize.width;
            }

            this._box = DrawingFactory.buildRectangle(left, top - h_expr, w_expr, h_expr);
        }

        public void preview(IRender render, IStyle style)
        {
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, style);
            this._style = style;

            // Layout units come from the styled font. If "[f(x)]" measures 48 wide and 50 high,
            // the exponent overlap is 1 and the gap between appended pieces is 2.
            var size = render.measureSingleLineString("[f(x)]");
            var scale = size.height / 50;

            var fontSize2 = size.width / 24;

            // Lays the tree out at the origin with scale 1; translate positions it afterwards.
            this._measure(render, 1, 0, 0, scale, fontSize2);
            render.restoreTransform();
        }

        /// <summary>
        /// Moves every node by the same amount, so the tree keeps its shape.
        /// </summary>
        public void translate(double dx, double dy)
        {
            this._box.top += dy;
            this._box.left += dx;
            foreach (var n in this._previousSiblings)
            {
                n.translate(dx, dy);
            }
            if (this._pow != null)
            {
                this._pow.translate(dx, dy);
            }
            foreach (var n in this._nextSiblings)
            {
                n.translate(dx, dy);
            }
        }

        public void render(IRender render)
        {
            // Nothing is drawn until preview has run.
            if (this._box == null)
            {
                return;
            }
            render.beginTransform();
            // Reapplies the style kept by preview, so drawing uses the same font the layout was
            // measured with.
            _StyleUtility._applyAllStyle(render, this._style);
            this._render(render);
            render.restoreTransform();
        }

        private void _render(IRender render)
        {
            var fontSize = render.fontSize;
            render.fontSize = _StyleUtility._scaleVisualValue(fontSize, this._scale);
            // Draws at the box's left and bottom, the same baseline _measure used.
            render.drawSingleLineString(this._expr, this._box.left, this._box.bottom, null, null);
            render.fontSize = fontSize;

            foreach (var n in this._previousSiblings)
            {
                n._render(render);
            }
            if (this._pow != null)
            {
                this._pow._render(render);
            }
            foreach (var n in this._nextSiblings)
            {
                n._render(render);
            }
        }
    }
}
