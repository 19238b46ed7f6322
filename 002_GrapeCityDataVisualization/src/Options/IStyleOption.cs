/*
 * Declares a shape style: the nullable opacities and stroke width can be left unset, while stroke
 * and fill take color options.
 */
using System;

namespace GrapeCity.DataVisualization.Options
{
    public interface IStyleOption : IOption
    {
        System.Nullable<double> fillOpacity { get; set; }

        System.Nullable<double> strokeOpacity { get; set; }

        IColorOption stroke { get; set; }

        System.Nullable<double> strokeWidth { get; set; }

        string strokeDasharray { get; set; }

        IColorOption fill { get; set; }

    }
}
