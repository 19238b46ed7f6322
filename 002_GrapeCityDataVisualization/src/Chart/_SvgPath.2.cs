/*
 * Represents a path defined by an expression string. It turns the string into path commands on
 * first read and keeps the result in the inherited command list. Equality compares the expression
 * text, not the parsed commands.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SvgPath : _Path, ISvgPath
    {
        private string _expression;

        /// <summary>
        /// A null expression is stored as an empty string, so _getExpression never returns null.
        /// </summary>
        public _SvgPath(string expression = null): base(null)
        {
            if (expression == null)
            {
                _expression = "";
                return;
            }
            _expression = expression;
        }

        public override List<IPathCommand> commands {
            get {
                // An empty expression skips parsing and returns the inherited list as it is.
                if (_getExpression() != "") {
                    // Parses only while the cached list is empty; a parse that yields no commands,
                    // or a null that is swapped for a new empty list, leaves the count at zero, so
                    // the next read parses again.
                    if (this._pathCommands.Count == 0)
                    {
                        this._pathCommands = _PathCommandBuilder._defaultPathCommandBuilder._buildPathCommands(this._expression) ?? new List<IPathCommand>();
                    }
                }
                return this._pathCommands;
            }
        }

        public string _getExpression()
        {
            return this._expression;
        }

        /// <summary>
        /// Reference-equal paths match at once; two _SvgPath instances match when their expression
        /// strings are equal by ordinal comparison, and any other IPath gives false even if its
        /// commands are the same.
        /// </summary>
        public override bool equalsWith(IPath other) {
            if (other == null)  {
                return false;
            }
            if (this == other)  {
                return true;
            }
            if (other is _SvgPath) {
                return _getExpression() == (other as _SvgPath)._getExpression();
            }
            return false;
        }
    }
}
