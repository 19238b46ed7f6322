/*
 * Builds a paths annotation for a cartesian overlay item from the option's list of path entries.
 * Each entry is either a key in the built-in join table or a path expression, and each one becomes
 * an IPath through the default path builder. The join point comes from the option's join
 * coordinate if it parses. Otherwise it is taken from the first table entry used. The constructor
 * seeds angle, width and height from the option, builds the paths, then pushes the join point,
 * paths and fill and line settings onto the annotation. _customizeAnnotation later copies rotation
 * and size onto it.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
#nullable disable

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BasePathAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IShapeAnnotationCartesianOverlayItemView, IAnnotationCartesianOverlayItemView, IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, ICartesianOverlayItemView, IRectangleOverlayItemModel, IOverlayItemModel where TOption : class, IPathAnnotationOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Set by _buildPaths: first from the parsed option join, otherwise from the first table
        /// key met in the path list; it stays null if neither applies.
        /// </summary>
        private IPoint? _joinPoint;

        /// <summary>
        /// The annotation is given this same list instance, not a copy.
        /// </summary>
        private readonly List<IPath> _paths;

        private double _width;

        private double _height;

        private double? _angle;

        /// <summary>
        /// Named entries: each holds an expression handed to the path builder and a point that can
        /// serve as the default join.
        /// </summary>
        private readonly Dictionary<string, JoinPoint> _joinPoints;

        public _BasePathAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
            this._paths = new List<IPath>();
            // _updatePathsAnnotation reads _annotation, so the constructor body relies on it
            // already holding a _PathsAnnotation; otherwise the cast is null and the first
            // assignment throws.
            this._joinPoints = new Dictionary<string, JoinPoint>() { {
"CM", new JoinPoint("CM", "circumMidJoin", DrawingFactory.buildPoint(0.5, 0.5)) }, {
"P", new JoinPoint("P", "parallelJoin", DrawingFactory.buildPoint(0.5, 0.5)) }, {
"T", new JoinPoint("T", "topJoin", DrawingFactory.buildPoint(0.5, 0))}};
            TOption option = this._getOption();
            this.angle = option.angle;
            this.width = option.width;
            this.height = option.height;
            // _buildPaths must run before _updatePathsAnnotation. The annotation's join is
            // assigned once, so building afterwards would leave it null.
            this._buildPaths();
            this._updatePathsAnnotation();
        }

        public double height
        {
            get
            {
                return this._height;
            }
            set
            {
                if (this._height != value)
                {
                    this._height = value;
                }
            }
        }

        public double width
        {
            get
            {
                return this._width;
            }
            set
            {
                if (this._width != value)
                {
                    this._width = value;
                }
            }
        }

        public double? angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                var old = this._angle;
                
                // Nullable comparison: null == null is true, so assigning null over null leaves
                // the field as it is.
                if (!(old == value))
                {
                    this._angle = value;
                }
            }
        }

        public List<IPath> _path()
        {
            return this._paths;
        }

        public IPoint? _join()
        {
            return this._joinPoint;
        }

        public _PathsAnnotation _pathsAnnotation()
        {
            return (this._annotation as _PathsAnnotation)!;
        }

        protected override IAnnotation _createAnnotation()
        {
            return (IAnnotation)new _PathsAnnotation()
            { position = this._getOption().position, placement = this._getOption().placement };
        }

        private void _updatePathsAnnotation()
        {
            TOption option = this._getOption();
            var pathsAnnotation = this._pathsAnnotation();
            pathsAnnotation.join = this._join();
            pathsAnnotation.paths = this._path();
            pathsAnnotation.fillType = option.fillType;
            pathsAnnotation.lineCap = option.lineCap;
            pathsAnnotation.lineJoin = option.lineJoin;
        }

        /// <summary>
        /// If option.path is null, the list stays empty and any join string is ignored.
        /// </summary>
        private void _buildPaths()
        {
            IPath? path;
            TOption option;
            option = this._getOption();
            List<string>? path_1 = option.path;
            
            if (path_1 != null) {
                var joinPoints = this._joinPoints;
                var joinPath = option.join;
                
                // A null or empty join string is skipped, and so is one that does not parse. In
                // both cases the join point can still come from a table key below.
                if (joinPath != null) {
                    if (joinPath != "") {
                        ICoordinateValue joinCoordinateValue = _AnnotationLib._parseCoordinateValue(joinPath);
                        
                        if (joinCoordinateValue != null) {
                            this._joinPoint = DrawingFactory.buildPoint(joinCoordinateValue.x, joinCoordinateValue.y);
                        }
                    }
                }
                
                foreach (var path_2 in path_1) {
                    // Example: path ["CM", "T"] with no join gives two paths, built from
                    // "circumMidJoin" and "topJoin", and the join point is taken from CM's point,
                    // because T's is ignored once the join point is set.
                    if (joinPoints.ContainsKey(path_2)) {
                        JoinPoint joinPoint = joinPoints.get(path_2);
                        path = _PathBuilder._defaultPathBuilder._buildPathFromExpression(joinPoint.expression);
                        
                        if (this._joinPoint == null) {
                            // The point is cloned so the annotation does not get the table entry's
                            // own instance.
                            this._joinPoint = joinPoint.point.clone();
                        }
                        
                        this._paths.push(path);
                    } else {
                        path = _PathBuilder._defaultPathBuilder._buildPathFromExpression(path_2);
                        this._paths.push(path);
                    }
                }
            }
        }

        /// <summary>
        /// Expects the object from _createAnnotation: a different annotation type makes the cast
        /// null and the assignment throw.
        /// </summary>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            ((annotation as _PathsAnnotation)!).rotate = this.angle;
            ((annotation as _PathsAnnotation)!).width = this.width;
            ((annotation as _PathsAnnotation)!).height = this.height;
        }
    }
}
