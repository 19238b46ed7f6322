/*
 * Binds a path to values of any type: the base binding walks the split path, while this subclass
 * returns found values unchanged and reports unsupported paths as undefined.
 */
using System.Text.Json;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System;
using System.Buffers.Text;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnyValueBinding : _BaseBinding<Object>
    {
        public _AnyValueBinding(string path): base(path)
        {
            
        }

        protected override List<string> _splitPath(string path)
        {
            // A null path gives an empty segment list rather than an error.
            if (path != null)
            {
                return _EscapedCharacterStringUtility.slicePathArray(path);
            }
            return new List<string>();
        }

        protected override object _convert(object value)
        {
            return value;
        }

        protected override object _getValueFromUnsupportedPath(object obj, string path)
        {
            return _NativeExtension.Undefined;
        }
    }
}
