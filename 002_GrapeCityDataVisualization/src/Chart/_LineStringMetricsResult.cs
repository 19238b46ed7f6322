/*
 * Holds the results of measuring text: one line's text with its size, and a multi-line result that
 * pairs a list of per-line results with an overall size. Both types keep their values behind
 * private setters, so the constructor is the only place values are set. A single-line result can
 * be cloned; the multi-line result has no clone method.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineStringMetricsResult : ILineStringMetricsResult, ICloneable<ILineStringMetricsResult>
    {
        private string _text;

        private ISize _size;

        public _LineStringMetricsResult(string text, ISize size)
        {
            this.text = text;
            this.size = size;
        }

        public string text
        {
            get
            {
                return _text;
            }
            private set
            {
                _text = value;
            }
        }

        public ISize size
        {
            get
            {
                return _size;
            }
            private set
            {
                _size = value;
            }
        }

        #region ICloneable members
        /// <summary>
        /// The clone gets the same ISize object as the original, because the constructor stores the
        /// size reference as given, so a change to that size shows through both.
        /// </summary>
        public ILineStringMetricsResult clone()
        {
            return new _LineStringMetricsResult(text, size);
        }
        #endregion
    }

     /// <summary>
     /// Each entry is an ILineStringMetricsResult, and size is passed in separately rather than
     /// computed from the entries.
     /// </summary>
     public class _MultiLineStringMetricsResult : IMultiLineStringMetricsResult
     {
         private ISize _size;

         private List<ILineStringMetricsResult> _lineMetricsResults;
         
         public _MultiLineStringMetricsResult(List<ILineStringMetricsResult> lineMetricsResults, ISize size)
         {
             // The list stored is the result of slice() on the argument rather than the reference
             // the caller passed in.
             this.lineMetricsResults = lineMetricsResults.slice();
             this.size = size;
         }

         public ISize size
         {
             get
             {
                 return _size;
             }
             private set
             {
                 _size = value;
             }
         }

         public List<ILineStringMetricsResult> lineMetricsResults
         {
             get
             {
                 return _lineMetricsResults;
             }
             private set
             {
                 _lineMetricsResults = value;
             }
         }

     }
}
