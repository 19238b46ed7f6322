/*
 * Wraps a caller-supplied comparison delegate as both a generic and a non-generic comparer,
 * reducing its result to -1, 0 or 1 so it can drive sorts such as a merge sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
internal class DelegateComparer<T> : IComparer<T>, IComparer
{
    readonly Func<T, T, double> compareFunc;
    readonly Comparison<T> comparison;
    readonly IComparer comparer;
    public DelegateComparer(Func<T, T, double> compareFunc)
    {
        if (compareFunc == null)
        {
            throw new ArgumentNullException();
        }
        else
        {
            this.compareFunc = compareFunc;
        }
    }
    public DelegateComparer(Comparison<T> comparison)
    {
        if (comparison == null)
        {
            throw new ArgumentNullException();
        }
        else
        {
            this.comparison = comparison;
        }
    }
    /// <summary>
    /// Uses whichever delegate the constructor stored, then reduces the double to its sign: 0.25
    /// gives 1, -7 gives -1, and NaN fails both tests and gives 0.
    /// </summary>
    public int Compare(T x, T y)
    {
        double _Comparison = 0;
        if (compareFunc != null)
        {
            _Comparison = compareFunc(x, y);
        }
        else if (this.comparison != null)
        {
            _Comparison = this.comparison(x, y);
        }
        else if (comparer != null)
        {
            _Comparison = comparer.Compare(x, y);
        }
        if (_Comparison > 0)
        {
            return 1;
        }
        else if (_Comparison < 0)
        {
            return -1;
        }
        return 0;
    }
    public int Compare(object x, object y)
    {
        // Casting lets non-generic callers reuse the generic path.
        return Compare((T)x, (T)y);
    }
}
