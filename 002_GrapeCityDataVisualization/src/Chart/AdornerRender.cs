/*
 * Declares a queryable builder that returns an adorner renderer for a type string, and the
 * renderer that draws adorners at a list of points.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAdornerRenderBuilder : IQueryInterface
    {
        IAdornerRender buildAdornerRender(string type);
    }

    public interface IAdornerRender
    {
        void render(IRender render, List<IPoint> points);
    }
}
