/*
 * Represents the step that closes a path as a stateless command whose type is always Close, so
 * every copy and every instance of this class compares equal.
 */
namespace GrapeCity.DataVisualization.Chart
{

    public class _ClosePathCommand : IClosePathCommand
    {
        private readonly PathCommandType _type;

        public PathCommandType type => _type;

        public _ClosePathCommand()
        {
            this._type = PathCommandType.Close;
        }

        public IPathCommand clone()
        {
            // Nothing but the fixed type is stored, so a fresh instance is a full copy.
            return new _ClosePathCommand();
        }

        public bool equalsWith(IPathCommand other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            return other is _ClosePathCommand;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
}
