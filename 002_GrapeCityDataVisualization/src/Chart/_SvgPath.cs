/*
 * Represents a path defined by an SVG path expression, parsing it into commands lazily on first
 * read and judging equality by the expression text alone.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SvgPath : _Path, ISvgPath
    {
        // #region properties

        private string _expression;

        public override List<IPathCommand> commands
        {
            get
            {
                // Parsing happens only when there is an expression and no cached commands. A null
                // parse result is replaced with an empty list, so an expression that yields no
                // commands is parsed again on each read.
                if (_expression != "")
                {
                    if (_pathCommands.Count == 0)
                    {
                        _pathCommands = _PathCommandBuilder._defaultPathCommandBuilder._buildPathCommands(this._expression) ?? new List<IPathCommand>();
                    }
                }
                return _pathCommands;
            }
        }

        // #endregion

        public _SvgPath(string? expression = null) : base(null)
        {
            // A null expression becomes the empty string, which the commands getter treats as
            // having nothing to parse.
            if (expression == null)
            {
                _expression = "";
            }
            else
            {
                _expression = expression;
            }
        }

        // #region getter

        public string _getExpression()
        {
            return this._expression;
        }

        // #endregion

        // #region equality

        public override bool equalsWith(IPath? other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            if (other is _SvgPath otherPath)
            {
                return this._getExpression() == otherPath._getExpression();
            }

            return false;
        }

        // #endregion
    }
}
