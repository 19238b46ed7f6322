/*
 * Lays out the data labels of one run of adjacent radial bars, treated as a single group whose
 * angular extent is the sum of its bars' sweeps. _spreadLabels fans the group's labels out from
 * the middle label, or the middle pair, in both directions, and marks any label it cannot place as
 * skipped. _push shifts a whole group by an angle through the recursive _pushLabels and
 * _positionLabel pair. Those two methods back up label state before trying candidate spots and
 * restore or release it afterwards. The static helpers snapshot, read, set and restore label
 * positions in bulk, and getNext and getPrevious walk a sorted group list as a ring.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialBarDataLabelViewExGroup
    {
        /// <summary>
        /// Labels in angular order; the constructor sets each one's group to this instance, so a
        /// label belongs to at most one group.
        /// </summary>
        private List<_RadialBarDataLabelViewEx> _items;
        /// <summary>
        /// Sum of the sweep angles of every item's bar point view, computed once in the
        /// constructor.
        /// </summary>
        private double _sweep;
        private double _startAngle;

        /// <summary>
        /// Requires a non-empty list, since the start angle is read from items[0]; every point view
        /// must be an IBarRadialCartesianPointView or the cast yields null and the sweep call
        /// fails.
        /// </summary>
        public _RadialBarDataLabelViewExGroup(List<_RadialBarDataLabelViewEx> items)
        {
            System.Diagnostics.Debug.Assert(items != null && items.Count > 0);
            _items = items;
            var sweep = 0d;
            foreach (var item in items)
            {
                var iv = item._dataLabelView()._getPointView() as IBarRadialCartesianPointView;
                sweep += iv._getSweepAngle();
                item.group = this;
            }
            _sweep = sweep;
            _startAngle = items[0].startAngle();
        }

        public double sweep()
        {
            return _sweep;
        }

        public double startAngle()
        {
            return _startAngle;
        }

        /// <summary>
        /// Midpoint of the group's arc, wrapped by _PI2: start 5.5 and sweep 2.0 give 6.5, which
        /// wraps to about 0.22.
        /// </summary>
        public double angle()
        {
            return (_startAngle + _sweep / 2) % _Utility._PI2;
        }

        public List<_RadialBarDataLabelViewEx> items()
        {
            return _items;
        }
        /// <summary>
        /// Labels that _spreadLabels gave up on are flagged skipProcess and are left out of overlap
        /// checks and pushes.
        /// </summary>
        public List<_RadialBarDataLabelViewEx> getItemsNeedConsiderCheck()
        {
            return _items.filter(_ => _.skipProcess != true);
        }
        /// <summary>
        /// Splits the list at ceil(n/2): for 5 labels, begin gives indexes 0 to 2 and otherwise 3
        /// and 4. Lists of zero or one label are returned whole for either half, so a single label
        /// acts as both ends.
        /// </summary>
        private static List<_RadialBarDataLabelViewEx> _getItems(List<_RadialBarDataLabelViewEx> items, bool begin)
        {
            var labelCount = items.Count;
            if (labelCount <= 1)
            {
                return items.slice();
            }
            var _from = (int)TypeScript.Math.floor((labelCount + 1) / 2.0);
            return begin == true ? items.slice(0, _from) : items.slice(_from);
        }
        /// <summary>
        /// Checks only the facing ends: the trailing half of the earlier group against the leading
        /// half of the later one. When clockwise is false the two lists are swapped, so "earlier"
        /// follows the travel direction.
        /// </summary>
        public bool _isOverlapWith(_RadialBarDataLabelViewExGroup otherGroup,bool clockwise)
        {
            var items = getItemsNeedConsiderCheck().slice();
            var otherItems = otherGroup.getItemsNeedConsiderCheck().slice();
            if (clockwise != true)
            {
                var temp = items;
                items = otherItems;
                otherItems = temp;
            }
            var itemsA = _getItems(items, false);
            // Reversed so the labels nearest the boundary between the groups are tested first,
            // which lets the loop stop at the first hit.
            itemsA.reverse();
            var itemsB = _getItems(otherItems, true);

            foreach (var item in itemsA)
            {
                var info = item._getRotatedRectangle();
                var linePoints = item.linePoints;
                // A hit means some label of the other half crosses this label's rotated rectangle
                // or its connecting line, using this label's line width.
                if (itemsB.some(_ => _._intersectsWithRotatedRectangleAndLines(info, linePoints,item.connectingLineWidth())))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Ring order: the last group's next is the first one, and a group missing from the list
        /// gets null.
        /// </summary>
        public _RadialBarDataLabelViewExGroup getNext(List<_RadialBarDataLabelViewExGroup> sortedGroups)
        {
            var index = sortedGroups.indexOf(this);
            if (index == -1)
            {
                return null;
            }

            if (index == sortedGroups.Count - 1)
            {
                return sortedGroups[0];
            }
            return sortedGroups.get(index + 1);
        }

        /// <summary>
        /// Mirror of getNext: the first group's previous is the last one.
        /// </summary>
        public _RadialBarDataLabelViewExGroup getPrevious(List<_RadialBarDataLabelViewExGroup> sortedGroups)
        {
            var index = sortedGroups.indexOf(this);
            if (index == -1)
            {
                return null;
            }

            if (index == 0)
            {
                return sortedGroups[sortedGroups.Count - 1];
            }

            return sortedGroups.get(index - 1);
        }

        public static void _backupLabels(List<_RadialBarDataLabelViewEx> labels)
        {
            if (labels != null)
            {
                foreach (var label in labels)
                {
                    label._backupLabelInformation();
                }
            }
        }

        public static List<_LabelPositionInformation> _getLabelInformations(List<_RadialBarDataLabelViewEx> labels)
        {
            if (labels != null)
            {
                return labels.map(_ => _._getCurrentLabelInformation());
            }
            return new List<_LabelPositionInformation>();
        }

        /// <summary>
        /// Pairs labels and informations by index, so both lists must have the same length and
        /// order, as the assert states.
        /// </summary>
        public static void _setLabelInfos(List<_RadialBarDataLabelViewEx> labels, List<_LabelPositionInformation> informations)
        {
            System.Diagnostics.Debug.Assert(labels != null && informations != null && labels.Count == informations.Count);
            if (labels != null)
            {
                var count = labels.Count;

                var i = 0;
                while (i < count)
                {
                    labels[i]._setLabelInfo(informations[i]);
                    i++;
                }
            }
        }

        public static void _restoreLabels(List<_RadialBarDataLabelViewEx> labels, bool releaseOnly)
        {
            if (labels != null)
            {
                foreach (var label in labels)
                {
                    label._restoreLabelInfo(releaseOnly);
                }
            }
        }

        /// <summary>
        /// Places the last label of the list, then recursively pushes the labels before it when it
        /// collides with them. Each deeper call adds a PushGroupItemsCondition for the label just
        /// moved, so inner labels are validated against it. Returns true once some label ends in a
        /// success. Connection points that already failed are cached per label as "x,y" keys, so
        /// the same start is not retried.
        /// </summary>
        private bool _pushLabels(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption, bool clockwise, List<_RadialBarDataLabelViewEx> labels, List<ICondition> conditions, List<ICondition> groupConditions, bool pushing, bool flipDirection = false)
        {
            if (labels.Count <= 0)
            {
                return false;
            }

            // Copied so that pop does not shrink the caller's list.
            labels = labels.slice();

            var label = labels.pop();
            var allowRetry = flipDirection;
            // Snapshot of the remaining labels, restored on the final failure path below.
            _backupLabels(labels);
            var pointKey = new List<double>() { label.connectionPoint.x, label.connectionPoint.y }.join(",");
            if (label.cacheFailedPoints.ContainsKey(pointKey) && label.cacheFailedPoints.get(pointKey))
            {
                return false;
            }

            var labelTemp = new List<_RadialBarDataLabelViewEx>() { label };
            // Separate snapshot of the moving label, restored when no retry is possible.
            _backupLabels(labelTemp);

            while (true)
            {
                // Only the outermost call of a _spreadLabels retry passes flipDirection true;
                // nested calls pass false and move in the plain clockwise direction given to them.
                var direction = flipDirection == true ? clockwise == false : clockwise;
                var result = _positionLabel(viewRect, pieCenter, layoutOption, label, direction, labels, conditions, groupConditions, pushing, allowRetry);

                if (result.success == true)
                {
                    return true;
                }
                if (labels.Count == 0)
                {
                    return false;
                }
                if (result.canRetry != true)
                {
                    _restoreLabels(labelTemp, false);
                    break;
                }

                // The moved label's new spot becomes a constraint for the inner labels it now
                // overlaps.
                var nextConditions = groupConditions.concat(new ICondition[] { new PushGroupItemsCondition(new List<_RadialBarDataLabelViewEx>() { label }) });
                if (_pushLabels(viewRect, pieCenter, layoutOption, clockwise, labels, conditions, nextConditions, pushing, false))
                {
                    return true;
                }
                // _positionLabel may have moved the label, so the old point is marked failed and
                // the key is rebuilt from the new connection point before the next try.
                label.cacheFailedPoints.set(pointKey, true);

                pointKey = new List<double>() { label.connectionPoint.x, label.connectionPoint.y }.join(",");
                // After a failed inner push, later attempts may accept an overlapping spot and
                // push again.
                allowRetry = true;
                if (labels.Count <= 0)
                {
                    break;
                }
            }

            label.cacheFailedPoints.set(pointKey, true);
            // Inner labels lose their failure caches because their spots are about to be restored,
            // so earlier failures no longer apply.
            foreach (var l in labels)
            {
                l.cacheFailedPoints = new Dictionary<string, bool>();
            }
            _restoreLabels(labels, false);
            return false;
        }

        private static _ValidateInformation _createValidateInformation(_LabelPositionInformation posInfo, IRectangle viewRect, IPoint pieCenter, bool clockwise, _LabelLayoutInfo layoutOption)
        {
            return new _ValidateInformation
            {
                posInfo = posInfo,
                pieCenter = pieCenter,
                viewRect = viewRect,
                layoutOption = layoutOption,
                clockwise = clockwise
            };
        }

        /// <summary>
        /// Walks candidate locations from the label's current point, radius and angle until
        /// _getNextLocation returns null. Each candidate must pass the common, caller and group
        /// conditions. With group conditions present, the first valid spot is taken and reported as
        /// Overlap or Success. Otherwise the spot must also keep angular order with otherLabels. A
        /// spot that is clear is taken at once; an overlapping one is taken only when allowRetry is
        /// set. Running out of candidates gives NoSpace, with the second argument false.
        /// </summary>
        private _PositionLabelResult _positionLabel(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption, _RadialBarDataLabelViewEx label, bool clockwise, List<_RadialBarDataLabelViewEx> otherLabels, List<ICondition> conditions, List<ICondition> groupConditions, bool pushing, bool allowRetry)
        {
            var commonConditions = new List<ICondition>()
              {
                new ConnectionPointCondition(),
                new OffsetCondition(),
                new ViewRectangleCondition(),
              };

            var start = new _Location();
            start.point = label.connectionPoint;
            start.radius = label.offsetRadius;
            start.angle = label.labelAngle;

            for (var location = label._getNextLocation(layoutOption, start, pushing, clockwise, viewRect);
                location != null;
                location = label._getNextLocation(layoutOption, location, pushing, clockwise, viewRect))
            {
                var radius = location.radius;
                var angle = location.angle;
                var posInfo = label._getLabelPositionEx(location.point, radius, angle, pieCenter, viewRect, layoutOption);
                var validateInformation = _createValidateInformation(posInfo, viewRect, pieCenter, clockwise, layoutOption);
                if (label.validate(commonConditions, validateInformation) &&
                    label.validate(conditions, validateInformation) &&
                    label.validate(groupConditions, validateInformation))
                {
                    // Pushing mode: order is not checked, and an overlap is left for the caller to
                    // resolve by pushing the other labels.
                    if (groupConditions.Count > 0)
                    {
                        label._updateLabelInformation(posInfo.rotatedRectangle, radius, angle, posInfo.linePoints, posInfo.connectionPoint);
                        return LayoutHelper.__getPositionlabelResult(
                            label.intersectWith(posInfo, otherLabels)
                                ? PositionLabelResultCode.Overlap
                                : PositionLabelResultCode.Success, true);
                    }

                    if (label._isInOrder(posInfo, otherLabels, pieCenter, clockwise))
                    {
                        if (label.intersectWith(posInfo, otherLabels) == false)
                        {
                            label._updateLabelInformation(posInfo.rotatedRectangle, radius, angle, posInfo.linePoints, posInfo.connectionPoint);
                            return LayoutHelper.__getPositionlabelResult(PositionLabelResultCode.Success, true);
                        }

                        if (allowRetry == true)
                        {
                            label._updateLabelInformation(posInfo.rotatedRectangle, radius, angle, posInfo.linePoints, posInfo.connectionPoint);
                            return LayoutHelper.__getPositionlabelResult(PositionLabelResultCode.Overlap, true);
                        }
                    }
                }
            }

            return LayoutHelper.__getPositionlabelResult(PositionLabelResultCode.NoSpace, false);
        }

        /// <summary>
        /// Walks the labels outward from the middle; for counter-clockwise sides the list is
        /// reversed first. A label that misses every accepted label, plus the middle one, keeps its
        /// spot. Otherwise it is placed next to them. If that fails, the label is retried with
        /// flipDirection set while the accepted labels are pushed the other way. Labels that still
        /// fail are flagged skipProcess.
        /// </summary>
        private void _spreadLabels(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption, List<_RadialBarDataLabelViewEx> labels, bool clockwise, _RadialBarDataLabelViewEx middle, List<ICondition> conditions)
        {
            bool r;
            List<_RadialBarDataLabelViewEx> list;
            labels = labels.slice();
            if (clockwise == false)
            {
                labels.reverse();
            }
            var parent = new List<_RadialBarDataLabelViewEx>();
            var temp = new List<_RadialBarDataLabelViewEx>();
            if (middle != null)
            {
                temp.push(middle);
            }
            var placed = new List<_RadialBarDataLabelViewEx>();
            foreach (var item in labels)
            {
                if (temp.Count > 0)
                {
                    // With no middle label, temp is empty for the first item, so that item always
                    // goes through _positionLabel.
                    if (item.intersectWith(item._getCurrentLabelInformation(), temp) == false)
                    {
                        temp.push(item);
                        parent.push(item);
                        continue;
                    }
                }
                _RadialBarDataLabelViewExGroup._backupLabels(parent);
                list = new List<_RadialBarDataLabelViewEx>();
                list = list.concat<_RadialBarDataLabelViewEx>(parent);
                // The current item goes last so that _pushLabels pops and moves it first.
                list = list.concat<_RadialBarDataLabelViewEx>(new _RadialBarDataLabelViewEx[] { item });
                r = _positionLabel(viewRect, pieCenter, layoutOption, item, clockwise, parent, conditions, new List<ICondition>(), false, false).success;
                if (r == false)
                {
                    _RadialBarDataLabelViewExGroup._backupLabels(new List<_RadialBarDataLabelViewEx>() { item });
                    // The direction passed is the opposite side; with flipDirection true the
                    // outermost call turns it back, so the item moves along the spread while the
                    // accepted labels are pushed back.
                    r = _pushLabels(viewRect, pieCenter, layoutOption, clockwise == false, list, conditions, new List<ICondition>(), false, true);
                    // True keeps the new positions (release only); false reverts them to the
                    // snapshot.
                    _RadialBarDataLabelViewExGroup._restoreLabels(new List<_RadialBarDataLabelViewEx>() { item }, r);
                }
                if (r == true)
                {
                    temp.push(item);
                    parent.push(item);
                }
                else
                {
                    item.skipProcess = true;
                    placed.push(item);
                }
                _RadialBarDataLabelViewExGroup._restoreLabels(parent, r);
            }
        }

        /// <summary>
        /// Odd counts fix the centre label and spread both sides around it: 5 labels lay out index
        /// 2, then spread 0 and 1, then 3 and 4. Even counts lay out the central pair: 4 labels lay
        /// out 1 and 2, bound both sides by item 2's start angle, and spread 0 and 1 against 2 and
        /// 3. The first side goes counter-clockwise; the second also has to respect the labels
        /// already placed on the first side.
        /// </summary>
        public void _spreadLabels(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption)
        {
            var items = this.items();
            var count = items.Count;
            if (count <= 1)
            {
                return;
            }
            _RadialBarDataLabelViewEx middle = null;
            List<_RadialBarDataLabelViewEx> forward;
            List<_RadialBarDataLabelViewEx> reverse;
            ICondition cond;
            if (count % 2 == 1)
            {
                var index = (int)((count - 1) / 2.0);
                middle = items[index];
                middle._layoutMiddleItemPosition(viewRect, pieCenter, layoutOption);
                cond = new MiddleLabelCondition(middle);
                forward = items.slice(0, index);
                reverse = items.slice(index + 1);
            }
            else
            {
                var index = (int)(count / 2.0);
                items[index - 1]._layoutMiddleItemPosition(viewRect, pieCenter, layoutOption);
                items[index]._layoutMiddleItemPosition(viewRect, pieCenter, layoutOption);
                cond = new MiddleCondition(items[index].startAngle());
                forward = items.slice(0, index);
                reverse = items.slice(index);
            }
            _spreadLabels(viewRect,pieCenter,layoutOption,forward, false, middle, new List<ICondition>() { cond });
            _spreadLabels(viewRect, pieCenter, layoutOption, reverse, true, middle, new List<ICondition>() { cond ,new PlacedGroupItemsCondition(forward)});
        }

        /// <summary>
        /// Moves the group by pushAngle, starting with the edge label on the side it moves toward.
        /// The target angle must fit a window of angleRange centred on that label's own angle.
        /// Example: labelAngle 1.0, pushAngle 0.1 clockwise gives 1.1, checked against 0.7 to 1.3
        /// when the edge angle is 1.0 and angleRange is 0.6.
        /// </summary>
        public bool _push(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption, bool clockwise, double pushAngle, List<ICondition> groupConditions, _RadialBarDataLabelViewExGroup previousGroup)
        {
            var items = getItemsNeedConsiderCheck();
            var len = items.Count;
            var edgeLabel = items[clockwise ? 0 : len - 1];
            var angle = edgeLabel.labelAngle + (clockwise ? +pushAngle : -pushAngle);
            var rad = layoutOption.angleRange / 2;
            var low = edgeLabel.angle();
            var l1 = low - rad;
            var l2 = low + rad;
            if (LayoutHelper.__isFitAngle(angle, l1, l2)==false)
            {
                return false;
            }
            var conditions = new List<ICondition>()
              {
                new GroupBoundCondition(edgeLabel.connectionPoint.clone(), pushAngle)
              };
            // Counter-clockwise pushes also test the previousGroup through CheckGroupCondition.
            if (clockwise == false)
            {
                conditions.push(new CheckGroupCondition(previousGroup));
            }

            items = items.slice();
            if (clockwise == true)
            {
                // _pushLabels pops from the end, so the list is ordered to put the edge label
                // last: reversed for clockwise, where the edge is index 0.
                items.reverse();
            }
            var temp = new List<ICondition>();
            // Group conditions are never empty here, so _positionLabel uses its pushing branch for
            // every label.
            var r = _pushLabels(viewRect, pieCenter, layoutOption, clockwise, items, temp,
              conditions.concat(groupConditions),true, false);
            return r;
        }
    }
}
