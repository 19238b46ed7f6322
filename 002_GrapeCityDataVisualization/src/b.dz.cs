/*
 * Sorts a list in place with a stable top-down merge sort. Sort allocates one scratch list of the
 * list's length, and the recursion splits index ranges down to single items. Each Merge builds the
 * combined run in that scratch list and copies it back over the source range.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
internal class MergeSorter<T>
{
    IComparer<T> comparer;
    public MergeSorter(IComparer<T> comparer)
    {
        if (comparer == null)
        {
            throw new ArgumentNullException();
        }
        else
        {
            this.comparer = comparer;
        }
    }
    public void Sort(System.Collections.Generic.List<T> list)
    {
        if (list == null || list.Count <= 1)
        {
            return;
        }
        var _array = new System.Collections.Generic.List<T>(list.Count);
        _array.setLength(list.Count);
        this.MergeSort(list, _array, 0, list.Count - 1);
    }
    void MergeSort(List<T> source, List<T> buffer, int low, int high)
    {
        if (low >= high)
        {
            return;
        }
        // Written this way so low + high cannot overflow; for low 0 and high 4, the halves are
        // 0..2 and 3..4.
        int _middle = low + (high - low) / 2;
        this.MergeSort(source, buffer, low, _middle);
        this.MergeSort(source, buffer, _middle + 1, high);
        this.Merge(source, buffer, low, _middle, high);
    }
    void Merge(List<T> source, List<T> buffer, int low, int middle, int high)
    {
        int _middle = middle;
        int _length = high - low + 1;
        int _left = low;
        int _right = middle + 1;
        int _target = low;
        while (_left <= _middle && _right <= high)
        {
            // The test is strictly less than, so ties take the left item, which keeps the sort
            // stable.
            if (this.comparer.Compare(source[_right], source[_left]) < 0)
            {
                buffer[_target++] = source[_right++];
            }
            else
            {
                buffer[_target++] = source[_left++];
            }
        }
        // The loop ends once a run is used up, so at most one of these copies moves anything, and
        // both can start at the same target.
        this.Copy(source, _left, buffer, _target, _middle - _left + 1);
        this.Copy(source, _right, buffer, _target, high - _right + 1);
        this.Copy(buffer, low, source, low, _length);
    }
    void Copy(List<T> source, int sourceIndex, List<T> target, int targetIndex, int count)
    {
        for (int _index = 0; _index < count; _index++)
        {
            target[targetIndex + _index] = source[sourceIndex + _index];
        }
    }
}
