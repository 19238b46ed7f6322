/*
 * Builds a small tree of text fragments for a trendline formula, turns it into plain text, and
 * lays it out and draws it through an IRender. Each node holds its own text, children joined
 * directly after it, an optional superscript, and post-expressions separated by padding; the
 * static helpers build signs, numbers and brackets. Layout must come first: preview applies the
 * style, derives spacing from the size of "0" and measures the whole tree into boxes. translate
 * then moves those boxes, and render draws each node at the bottom-left of its box with the stored
 * style.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class Expression
    {
        private readonly string _content;
        /// <summary>
        /// Relative font factor given to _measure: 1 for normal text, and 0.68 times the parent's
        /// factor for a superscript.
        /// </summary>
        private double _fontSize;
        private readonly List<Expression> _subExprs;
        private Expression _superExpr;
        private readonly List<Expression> _postExprs;
        /// <summary>
        /// Layout box in render coordinates, null until preview runs; box() and translate need it
        /// to be set.
        /// </summary>
        private IRectangle _box;
        private IStyle _fontStyle;

        public static Expression _plus()
        {
            return new Expression("+");
        }

        public static Expression _sub()
        {
            return new Expression("\u2212");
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
        /// Builds a signed term: a plus or minus node with the absolute value appended, wrapped in
        /// an empty node. With isCof set, a magnitude of 1 leaves the number text empty, so a
        /// coefficient of -1 shows only the minus sign.
        /// </summary>
        public static Expression _addNum(double num, double precision, bool isCof = false)
        {
            var expr = (num >= 0) ? Expression._plus() : Expression._sub();
            expr.append(new Expression((isCof && Math.abs(num) == 1) ? "" : DefaultNumberExpressionPolicy._numberToString(Math.abs(num), precision, 12)));
            return new Expression("").join(expr);
        }

        /// <summary>
        /// Unlike _addNum, a non-negative value gets no sign node; for example 2 gives "2", while
        /// -2 gives a minus node joined to "2". With isCof set, 1 and -1 drop the digits.
        /// </summary>
        public static Expression _multiplyNum(double num, double precision, bool isCof = true)
        {
            if (num >= 0)
            {
                return new Expression((isCof && num == 1) ? "" : DefaultNumberExpressionPolicy._numberToString(num, precision, 12));
            }

            return Expression._sub().join(new Expression((isCof && num == -1) ? "" : DefaultNumberExpressionPolicy._numberToString(Math.abs(num), precision, 12)));
        }

        /// <summary>
        /// Wraps exp in square brackets by joining "[", exp and "]" as children of one empty node.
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
            this._content = expr;
            this._subExprs = new List<Expression>();
            this._postExprs = new List<Expression>();
        }

        /// <summary>
        /// Returns a copy so callers cannot move this node's layout; preview must have run first.
        /// </summary>
        public IRectangle box()
        {
            return this._box.clone();
        }

        public Expression join(Expression exp)
        {
            this._subExprs.Add(exp);
            return this;
        }

        public Expression raise(Expression pow)
        {
            this._superExpr = pow;
            return this;
        }

        /// <summary>
        /// Returns the appended expression rather than this, so a chained call continues on the new
        /// child.
        /// </summary>
        public Expression append(Expression expr)
        {
            this._postExprs.Add(expr);
            return expr;
        }

        /// <summary>
        /// Produces the content, then the children with no separator, then "^" and the superscript
        /// when it prints as non-empty text, then each post-expression preceded by "*".
        /// </summary>
        public string toString()
        {
            var exprTexts = ArrayExtension.map<string, Expression>(this._subExprs, a => a.toString());
            var exprStr = this._content + ArrayExtension.join<string>(exprTexts, "");

            if (this._superExpr != null)
            {
                var superExprStr = this._superExpr.toString();
                if (superExprStr != null)
                {
                    if (superExprStr != "")
                    {
                        exprStr = (exprStr + "^" + this._superExpr.toString() + "");
                    }
                }
            }

            foreach (var expr in this._postExprs)
            {
                exprStr = exprStr + "*" + expr.toString();
            }

            return exprStr;
        }

        /// <summary>
        /// Lays out this node with its text baseline at baseY, starting at baseX, and sets _box to
        /// span from baseY minus the final height down to baseY. fontSize is a factor passed to
        /// _StyleUtility._scaleVisualValue with the render's current size, which is restored after
        /// the node's own text is measured so that children see the same base size.
        /// </summary>
        private void _measure(IRender render, double fontSize, double baseX, double baseY, double padding, double verticalPadding)
        {
            var oldFontSize = render.fontSize;
            render.fontSize = _StyleUtility._scaleVisualValue(oldFontSize, fontSize);
            this._fontSize = fontSize;

            ISize contentBox = null;
            if (this._content.Length > 0)
            {
                contentBox = render.measureSingleLineString(this._content);
            }
            else
            {
                contentBox = DrawingFactory.buildSize(0, 0);
            }
            render.fontSize = oldFontSize;

            double width = contentBox.width, height = contentBox.height;

            foreach (var subExpr in this._subExprs)
            {
                // Each child starts where the previous content ended and shares the same baseline.
                subExpr._measure(render, fontSize, baseX + width, baseY, padding, verticalPadding);

                var subExprSize = subExpr._box.size;
                height = Math.max(height, subExprSize.height);
                width += subExprSize.width;
            }

            if (this._superExpr != null)
            {
                // The superscript is drawn at 0.68 of the size, and its baseline is lifted to the
                // current top of this node plus verticalPadding, so it overlaps the body by that
                // amount. Only its height beyond that overlap is added, and never a negative
                // amount.
                this._superExpr._measure(render, fontSize * 0.68, baseX + width, baseY - height + verticalPadding, padding, verticalPadding);

                var superExprSize = this._superExpr._box.size;
                height += Math.max(superExprSize.height - verticalPadding, 0);
                width += superExprSize.width;
            }

            foreach (var expr in this._postExprs)
            {
                // Post-expressions are spaced apart from what precedes them by padding.
                width += padding;

                expr._measure(render, fontSize, baseX + width, baseY, padding, verticalPadding);

                var subExprSize = expr._box.size;
                height = Math.max(height, subExprSize.height);
                width += subExprSize.width;
            }

            this._box = DrawingFactory.buildRectangle(baseX, baseY - height, width, height);
        }

        public void preview(IRender render, IStyle style)
        {
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, style);

            this._fontStyle = style;
            // Spacing derives from the size of "0" in the applied style: if it measures 12 wide
            // and 18 high, verticalPadding is 4 and padding is 5.
            var testBox = render.measureSingleLineString("0");
            var verticalPadding = testBox.height / 4.5;
            var padding = testBox.width / 2.4;
            // Measures from the origin (0,0) at the base size; translate positions the result
            // afterwards.
            this._measure(render, 1, 0, 0, padding, verticalPadding);

            render.restoreTransform();
        }

        /// <summary>
        /// Shifts this node and every descendant by the same offset; all boxes must already exist,
        /// which preview ensures.
        /// </summary>
        public void translate(double dx, double dy)
        {
            this._box.top = this._box.top + dy;
            this._box.left = this._box.left + dx;
            foreach (var expr in this._subExprs)
            {
                expr.translate(dx, dy);
            }

            if (this._superExpr != null)
            {
                this._superExpr.translate(dx, dy);
            }
            foreach (var expr in this._postExprs)
            {
                expr.translate(dx, dy);
            }
        }

        public void render(IRender render)
        {
            // Nothing is drawn before preview has built the layout.
            if (this._box == null)
            {
                return;
            }
            render.beginTransform();
            // Reapplies the style captured in preview so that drawing matches the measured sizes.
            _StyleUtility._applyAllStyle(render, this._fontStyle);

            this._render(render);

            render.restoreTransform();
        }

        private void _render(IRender render)
        {
            this._renderContent(render);

            foreach (var expr in this._subExprs)
            {
                expr._render(render);
            }

            if (this._superExpr != null)
            {
                this._superExpr._render(render);
            }

            foreach (var expr in this._postExprs)
            {
                expr._render(render);
            }
        }

        private void _renderContent(IRender render)
        {
            var fontSize = render.fontSize;
            render.fontSize = _StyleUtility._scaleVisualValue(fontSize, this._fontSize);
            // Text is drawn at the bottom edge of the node's box, which is its baseline from
            // _measure; empty content is still passed to the render.
            render.drawSingleLineString(this._content, this._box.left, this._box.bottom, null, null);
            render.fontSize = fontSize;
        }
    }
}
