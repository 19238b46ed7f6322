/*
 * Abstract base holding the data slices passed to its constructor. The setter is private, so
 * derived classes can read _dataSlices but never replace it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _DataModel
    {
        private IDataSlices dataSlicesValue;

        public _DataModel(IDataSlices dataSlices)
        {
            _dataSlices = dataSlices;
        }

        public IDataSlices _dataSlices
        {
            get
            {
                return dataSlicesValue;
            }
            private set
            {
                dataSlicesValue = value;
            }
        }
    }
}
