// Copies kept out of the build, moved unchanged from IPath.ClassImpl.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{

    public class _ClosePathCommand : IClosePathCommand
    {
        /// <summary>
        /// A close-path command carries no coordinates, so its type is its only state.
        /// </summary>
        private readonly PathCommandType _type = PathCommandType.ClosePath;

        public PathCommandType type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// There is nothing to copy, so a fresh instance serves as the clone.
        /// </summary>
        public IPathCommand clone()
        {
            return new _ClosePathCommand();
        }

        /// <summary>
        /// Returns false for null, and true for the same instance or for any other object that is a
        /// _ClosePathCommand, subclasses included, since all such commands are alike.
        /// </summary>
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
            else
            {
                if (!(other is _ClosePathCommand))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
