/*
 * Mutable width and height pair that can be cloned and compared.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    //类似 System.Size，但是可重用的
    public interface ISize : ICloneable<ISize>, IEquatable<ISize>, IReadOnlySize
    {

        double width { get; set; }
        double height { get; set; }

    }

    
}
