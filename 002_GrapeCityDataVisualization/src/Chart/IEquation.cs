/*
 * Function whose coefficients are set from a list and which builds X and Y matrices from nullable
 * samples.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEquation : IFunction
    {
        bool setCoefficients(List<double> coef);
        List<List<double>> matrixX(List<double?> xs);
        List<List<double>> matrixY(List<double?> ys);
    }
}
