/*
 * Exception that copies its text into a public message field; the no-argument form uses an empty
 * string.
 */
using System;

namespace GrapeCity.DataVisualization.TypeScript {
    public class Error : Exception {
        public string message;

        public Error() : this("") { }

        public Error(string message) : base(message) {
            this.message = message;
        }
    }
}
