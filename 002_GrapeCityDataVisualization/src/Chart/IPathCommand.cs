/*
 * A single path step, identified by its PathCommandType, that can be cloned and compared.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathCommand : ICloneable<IPathCommand>, IEquatable<IPathCommand>
    {
        PathCommandType type { get; }
    }
}
