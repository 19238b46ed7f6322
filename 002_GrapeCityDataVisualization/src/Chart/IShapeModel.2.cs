/*
 * Model that holds a list of shapes.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IShapeModel:IModel, IQueryInterface
    {
        List<IShape> shapes { get; }
    }
}
