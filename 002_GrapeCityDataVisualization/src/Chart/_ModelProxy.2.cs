/*
 * Gives read access to a model with a write layer on top. set records values in an
 * _AssignedRecorder and never touches the model, while get prefers a recorded value and otherwise
 * reads the model through an _AnyValueBinding on the same path.
 */
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ModelProxy : IModelProxy, IQueryInterface
    {

        private readonly IAssignedRecorder _assignedRecorder;
        private readonly IModel _data;

        public _ModelProxy(IModel model)
        {
            _assignedRecorder = new _AssignedRecorder();
            _data = model;
        }

        public _PropertyValueResult get(string path, bool onlyCheckProxy = false)
        {
            var p = _EscapedCharacterStringUtility.slicePathArray(path);
            if (p.Count <= 0)
            {
                return null;
            }

            var result = _assignedRecorder.get(p);
            // A null result means the path was never assigned here; with onlyCheckProxy the caller
            // learns just that, without a fallback to the model.
            if (result is null)
            {
                if (!onlyCheckProxy)
                {
                    var binding = new _AnyValueBinding(path);
                    result = new _PropertyValueResult(binding._getValue(_data));
                }
            }
            return result;
        }

        public void set(string path, object value)
        {
            var p = _EscapedCharacterStringUtility.slicePathArray(path);
            if (p.Count > 0)
            {
                _assignedRecorder.set(p, value);
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
