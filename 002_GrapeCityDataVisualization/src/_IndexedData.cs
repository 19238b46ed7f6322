/*
 * Pairs a data value with the positions where it occurs. The constructor records the first
 * position, and _addIndex appends later ones in call order without checking for repeats.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

internal class _IndexedData<TData>
{
    TData _data_;
    List<int> _indexes_;

    public _IndexedData(TData data, int index)
    {
        this._data = data;
        this._indexes = new List<int> { index };
    }

    public TData _data
    {
        get
        {
            return _data_;
        }
        private set
        {
            _data_ = value;
        }
    }

    public List<int> _indexes
    {
        get
        {
            return _indexes_;
        }
        private set
        {
            _indexes_ = value;
        }
    }

    public void _addIndex(int index)
    {
        this._indexes.push(index);
    }
}
