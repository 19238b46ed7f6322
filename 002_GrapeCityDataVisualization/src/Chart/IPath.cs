/*
 * Path held both as an expression string and as a list of commands, comparable for equality.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPath : IEquatable<IPath>
    {
        string expression { get; }
        List <IPathCommand> commands { get; }
    }
}
