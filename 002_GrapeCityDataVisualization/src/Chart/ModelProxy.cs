/*
 * Layers explicitly assigned values over a model. set records a value under the split path in an
 * AssignedRecorder. get returns the recorded value when there is one, and otherwise reads the
 * model through a value binding built from the whole path string. When onlyCheckProxy is true, an
 * unrecorded path yields null instead of a model read.
 */
using System;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class ModelProxy : IModelProxy, IQueryInterface
    {
        private readonly IAssignedRecorder _assignRecorder;

        private readonly IModel _model;

        public ModelProxy(IModel model)
        {
            this._assignRecorder = new AssignedRecorder();

            this._model = model;
        }

        //取图元属性
        public _PropertyValueResult get(string path, bool onlyCheckProxy = false)
        {
            var paths = _EscapedCharacterStringUtility.slicePathArray(path);
            // A path that splits into no segments can be neither recorded nor looked up.
            if (paths.Count <= 0)
                return null;

            var v = this._assignRecorder.get(paths);
            if (v == null)
            {
                if (!onlyCheckProxy)
                {
                    var valueBinding = new _AnyValueBinding(path);
                    v = new _PropertyValueResult(valueBinding._getValue(this._model));
                }
            }

            return v;
        }

        //设值
        public void set(string path, object value)
        {
            var paths = _EscapedCharacterStringUtility.slicePathArray(path);
            // Empty paths are ignored rather than passed to the recorder.
            if (paths.Count > 0)
                this._assignRecorder.set(paths, value);
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
