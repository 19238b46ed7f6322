/*
 * Model that holds a list of shapes.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface IShapeModel:IModel
    {
        List<IShape> shapes { get; }
    }
}
