/*
 * Holds the point data of one cartesian overlay slice as separate lists: x values, y values, the
 * point views they belong to and a numeric index list. The class only stores and returns these
 * lists. It does no validation, copying or length checking, so keeping the lists aligned is up to
 * the code that sets them. In this document the reference-line overlay reads xs or ys through the
 * IXyPoints interface. It drops null entries and aggregates the rest into one line value.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Infragistics;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Chart.Geographic;
using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.Chart.Style.Geographic;
using GrapeCity.DataVisualization.Chart.Plugin.Geographic;
using GrapeCity.DataVisualization.Chart.Complex.Axis;
using GrapeCity.DataVisualization.Chart.Complex.Plot;
using GrapeCity.DataVisualization.Chart.Complex.Title;
using GrapeCity.DataVisualization.Chart.Complex.Legend;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.Models;
using GrapeCity.DataVisualization.Chart.Components;
using GrapeCity.DataVisualization.Chart.Cartesian;
using GrapeCity.DataVisualization.Chart.Restorer;
using GrapeCity.DataVisualization.Chart.CoreUIComponents;
using GrapeCity.DataVisualization.Chart.Core.Rendering.View;
using GrapeCity.DataVisualization.Chart.Components.ComponentTreeNods;
using GrapeCity.DataVisualization.Chart.Components.Wrappers;
using GrapeCity.DataVisualization.Chart.Components.LegendItemPolicy;
using GrapeCity.DataVisualization.Chart.Post;
using GrapeCity.DataVisualization.Chart.Post.PostObjects;
using GrapeCity.DataVisualization.Chart.DataModel;
using GrapeCity.DataVisualization.Chart.Interaction;
using GrapeCity.DataVisualization.Chart.Style.Palette;
using GrapeCity.DataVisualization.Chart.Modules.DataPointGridModule;
using GrapeCity.DataVisualization.Chart.Complex.Serializer.Report;
using GrapeCity.DataVisualization.Chart.Models.Axis;
using GrapeCity.DataVisualization.Chart.Components.Managers;
using GrapeCity.DataVisualization.Chart.Complex.Grid;
using GrapeCity.DataVisualization.Chart.Complex.Annotation;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Chart.Geographic.Models;
using GrapeCity.DataVisualization.Chart.Complex.Plot.Theme;
using GrapeCity.DataVisualization.Chart.Cartesian.Themes;
using GrapeCity.DataVisualization.Chart.Polar;
using GrapeCity.DataVisualization.Chart.Specific;
using GrapeCity.DataVisualization.Chart.Specific.Widget;
using GrapeCity.DataVisualization.Chart.Specific.Widget.Styles;
using GrapeCity.DataVisualization.Chart.Specific.Widget.Models;
using GrapeCity.DataVisualization.Chart.Components.LabelTraversal;
using GrapeCity.DataVisualization.Chart.Core.Utilities;
using GrapeCity.DataVisualization.Chart.Header;
using GrapeCity.DataVisualization.Chart.Style.Palette.Theme;
using static GrapeCity.DataVisualization.TypeScript.Symbol;
using static GrapeCity.DataVisualization.TypeScript.Iterable;
using static GrapeCity.DataVisualization.TypeScript.RegExpGroupCollection;
using static GrapeCity.DataVisualization.TypeScript.IArguments;
using static GrapeCity.DataVisualization.TypeScript.RegExpMatchArrayExtension;
using static GrapeCity.DataVisualization.TypeScript.Partial;
using static GrapeCity.DataVisualization.TypeScript.ObjectExtension;
using static GrapeCity.DataVisualization.TypeScript.NeverlessPartial;
using static GrapeCity.DataVisualization.TypeScript.ArrayBufferView;
using static GrapeCity.DataVisualization.TypeScript.RegExpStringIterator;
using static GrapeCity.DataVisualization.TypeScript.NeverlessRequired;
using static GrapeCity.DataVisualization.TypeScript.NeverlessExcept;
using static GrapeCity.DataVisualization.TypeScript.ArrayIterator;
using static GrapeCity.DataVisualization.TypeScript.Array;
using static GrapeCity.DataVisualization.TypeScript.Date;
using static GrapeCity.DataVisualization.TypeScript.RegExpIterator;
using static GrapeCity.DataVisualization.TypeScript.Error;
using static GrapeCity.DataVisualization.TypeScript.ArrayLike;
using static GrapeCity.DataVisualization.TypeScript.RegExpMatchArray;
using static GrapeCity.DataVisualization.TypeScript.Iterator;
using static GrapeCity.DataVisualization.TypeScript.NeverlessOmit;
using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
using static GrapeCity.DataVisualization.TypeScript.RegExpExecArray;
using static GrapeCity.DataVisualization.TypeScript.ArrayBuffer;
using static GrapeCity.DataVisualization.TypeScript.RegExp;
using static GrapeCity.DataVisualization.TypeScript.ArrayBufferLike;
using static GrapeCity.DataVisualization.TypeScript.TemplateStringsArray;
using static GrapeCity.DataVisualization.TypeScript.Omit;
using static GrapeCity.DataVisualization.TypeScript.Promise;
using static GrapeCity.DataVisualization.TypeScript.TypeElement;
using static GrapeCity.DataVisualization.TypeScript.PromiseLike;
using static GrapeCity.DataVisualization.TypeScript.HTMLCollection;
using static GrapeCity.DataVisualization.TypeScript.MessageEvent;
using static GrapeCity.DataVisualization.TypeScript.StyleSheetList;
using static GrapeCity.DataVisualization.TypeScript.Storage;
using static GrapeCity.DataVisualization.TypeScript.SourceBuffer;
using static GrapeCity.DataVisualization.TypeScript.HTMLElement;
using static GrapeCity.DataVisualization.TypeScript.Node;
using static GrapeCity.DataVisualization.TypeScript.Attr;
using static GrapeCity.DataVisualization.TypeScript.NamedNodeMap;
using static GrapeCity.DataVisualization.TypeScript.ShadowRoot;
using static GrapeCity.DataVisualization.TypeScript.NodeList;
using static GrapeCity.DataVisualization.TypeScript.Document;
using static GrapeCity.DataVisualization.TypeScript.HTMLMediaElement;
using static GrapeCity.DataVisualization.TypeScript.HTMLCanvasElement;
using static GrapeCity.DataVisualization.TypeScript.File;
using static GrapeCity.DataVisualization.TypeScript.WebSocket;
using static GrapeCity.DataVisualization.TypeScript.Timeout;
using static GrapeCity.DataVisualization.TypeScript.RequestInit;
using static GrapeCity.DataVisualization.TypeScript.WebAssembly;
using static GrapeCity.DataVisualization.TypeScript.Global;
using static GrapeCity.DataVisualization.TypeScript.Buffer;
using static GrapeCity.DataVisualization.TypeScript.InvalidCharacterError;
using static GrapeCity.DataVisualization.TypeScript.Buffer.BufferEncoding;
using static GrapeCity.DataVisualization.TypeScript.ErrorEvent;
using static GrapeCity.DataVisualization.TypeScript.CustomEvent;
using static GrapeCity.DataVisualization.TypeScript.RegExpConstructor;
using static GrapeCity.DataVisualization.TypeScript.TemplateStringsArrayExtension;
using static GrapeCity.DataVisualization.TypeScript.IteratorYieldResultExtension;
using static GrapeCity.DataVisualization.TypeScript.HTMLElementTagNameMap;
using static GrapeCity.DataVisualization.TypeScript.NeverlessExclude;
using static GrapeCity.DataVisualization.TypeScript.NeverlessExtract;
using static GrapeCity.DataVisualization.TypeScript.IteratorReturnResult;
using static GrapeCity.DataVisualization.TypeScript.ProgressEvent;
using static GrapeCity.DataVisualization.TypeScript.IArgumentsExtension;
using static GrapeCity.DataVisualization.TypeScript.IteratorResult;
using static GrapeCity.DataVisualization.TypeScript.Generator;
using static GrapeCity.DataVisualization.TypeScript.IteratorYieldResult;
using static GrapeCity.DataVisualization.TypeScript.TaskRunner;
using static GrapeCity.DataVisualization.TypeScript.FunctionExtension;
using static GrapeCity.DataVisualization.TypeScript.PromiseConstructor;
using static GrapeCity.DataVisualization.TypeScript.ArgumentsRest;
using static GrapeCity.DataVisualization.TypeScript.StyleMedia;
using static GrapeCity.DataVisualization.TypeScript.CookieDefaults;
using static GrapeCity.DataVisualization.TypeScript.IterableIterator;
using static GrapeCity.DataVisualization.TypeScript.ResponseInit;
using static GrapeCity.DataVisualization.TypeScript.GeneratorFunction;
using static GrapeCity.DataVisualization.TypeScript.ProgressEventInit;
using static GrapeCity.DataVisualization.TypeScript.AsyncIterable;
using static GrapeCity.DataVisualization.TypeScript.ErrorEventInit;
using static GrapeCity.DataVisualization.TypeScript.AsyncGenerator;
using static GrapeCity.DataVisualization.TypeScript.CSSStyleSheet;
using static GrapeCity.DataVisualization.TypeScript.SourceBufferList;
using static GrapeCity.DataVisualization.TypeScript.SyntaxError;
using static GrapeCity.DataVisualization.TypeScript.URIError;
using static GrapeCity.DataVisualization.TypeScript.AsyncGeneratorFunction;
using static GrapeCity.DataVisualization.TypeScript.AsyncIterableIterator;
using static GrapeCity.DataVisualization.TypeScript.CustomEventInit;
using static GrapeCity.DataVisualization.TypeScript.TypedArray;
using static GrapeCity.DataVisualization.TypeScript.BufferEncoding;
using static GrapeCity.DataVisualization.TypeScript.TextDecoderOptions;
using static GrapeCity.DataVisualization.TypeScript.EvalError;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plain mutable implementation of IXyPoints: each property reads or writes one private field
    /// directly, and no field has a default, so every list is null until it is assigned.
    /// </summary>
    public class _XyPoints : GrapeCity.DataVisualization.Chart.IXyPoints
    {
        /// <summary>
        /// Entries may be null; the reference-line overlay removes nulls from this list before
        /// aggregating when its axis is X.
        /// </summary>
        private List<double?> _xs;
        /// <summary>
        /// Entries may be null; the reference-line overlay removes nulls from this list before
        /// aggregating when its axis is anything other than X.
        /// </summary>
        private List<double?> _ys;
        /// <summary>
        /// Point views kept alongside the values; the reference-line overlay in this document does
        /// not read them.
        /// </summary>
        private List<ICartesianPointView> _points;
        /// <summary>
        /// Unlike xs and ys the element type is not nullable, so every entry present holds a
        /// number.
        /// </summary>
        private List<double> _index;
        
        /// <summary>
        /// The getter returns the stored list itself, not a copy, so a caller that edits it changes
        /// what later readers see; the reference-line overlay takes this list when option.axis is
        /// X.
        /// </summary>
        public List<double?> xs
        {
            get
            {
                return _xs;
            }
            // Replaces the stored reference without checks; a null here makes an X-axis reference
            // line skip aggregation and leaves its item view without data.
            set
            {
                _xs = value;
            }
        }
        
        /// <summary>
        /// Read by the reference-line overlay for any axis other than X. Example: ys [2, null, 4]
        /// is filtered there to [2, 4] and then aggregated according to the option.
        /// </summary>
        public List<double?> ys
        {
            get
            {
                return _ys;
            }
            // Null is stored as is; for a non-X reference line it means that item view gets no
            // _updateData call.
            set
            {
                _ys = value;
            }
        }
        
        /// <summary>
        /// Shares the list with callers in the same way as xs and ys; setting it has no effect on
        /// the value lists.
        /// </summary>
        public List<ICartesianPointView> points
        {
            get
            {
                return _points;
            }
            set
            {
                _points = value;
            }
        }
        
        /// <summary>
        /// Stored exactly as given; nothing here ties its length or order to xs, ys or points.
        /// </summary>
        public List<double> index
        {
            get
            {
                return _index;
            }
            // Plain read of the field; returns null if no list was ever assigned.
            set
            {
                // Assigning does not rebuild or check the other lists.
                _index = value;
            }
        }
    }
}
