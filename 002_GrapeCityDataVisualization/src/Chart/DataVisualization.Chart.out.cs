// Copies kept out of the build, moved unchanged from DataVisualization.Chart.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{


    public class _LineStringMetricsResult : ILineStringMetricsResult, ICloneable<ILineStringMetricsResult>
    {
        private string textValue;

        private ISize sizeValue;

        public _LineStringMetricsResult(string text, ISize size)
        {
            this.text = text;
            this.size = size;
        }

        public string text
        {
            get
            {
                return this.textValue;
            }
            private set
            {
                this.textValue = value;
            }
        }

        public ISize size
        {
            get
            {
                return this.sizeValue;
            }
            private set
            {
                this.sizeValue = value;
            }
        }

        public ILineStringMetricsResult clone()
        {
            return new _LineStringMetricsResult(this.text, this.size);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _MultiLineStringMetricsResult : IMultiLineStringMetricsResult
    {
        private ISize sizeValue;

        private List<ILineStringMetricsResult> lineMetricsResultsValue;

        public _MultiLineStringMetricsResult(List<ILineStringMetricsResult> lineMetricsResults, ISize size)
        {
            this.lineMetricsResults = lineMetricsResults.slice();
            this.size = size;
        }

        public ISize size
        {
            get
            {
                return this.sizeValue;
            }
            private set
            {
                this.sizeValue = value;
            }
        }

        public List<ILineStringMetricsResult> lineMetricsResults
        {
            get
            {
                return this.lineMetricsResultsValue;
            }
            private set
            {
                this.lineMetricsResultsValue = value;
            }
        }
    }
}
