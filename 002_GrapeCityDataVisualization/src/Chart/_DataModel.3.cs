/*
 * Wraps a set of data slices that is fixed when the model is constructed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DataModel
    {
        public _DataModel(IDataSlices dataSlices)
        {
            _dataSlices = dataSlices;
        }

        public IDataSlices _dataSlices { get; private set; }
    }
}
