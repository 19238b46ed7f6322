/*
 * Wraps a list of path commands as an IPath and decides equality by comparing those command lists,
 * read through the virtual commands property.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Path : IPath, IEquatable<IPath>
    {
        protected List<IPathCommand> _pathCommands;
        public _Path(List<IPathCommand> commands = null)
        {
            // A null argument gets a fresh empty list; a given list is stored by reference, not
            // copied.
            _pathCommands = commands == null ? new List<IPathCommand>() : commands;
        }

        [Obsolete( "The \"expression\" has been deprecated.")]
        public string expression => _PathCommandUtility._getPathExpression(this);

        public virtual List<IPathCommand> commands => _pathCommands;

        public virtual bool equalsWith(IPath other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Other IPath types count as unequal, even with identical commands.
            if (other is _Path)
            {
                return _PathCommandEqualityComparer._pathCommandArrayEqualityComparer._equalsWith(commands, ((_Path)other).commands);
            }

            return false;
        }
        
    }
}
