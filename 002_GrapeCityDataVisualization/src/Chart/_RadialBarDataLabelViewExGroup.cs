/*
 * Groups adjacent radial-bar data labels into one angular span and moves them so they stop
 * overlapping, either by spreading them apart within the group or by pushing the whole group by an
 * angle. The constructor sums the sweep of each item's point view, takes the first item's start
 * angle and links each item back to this group. _spreadLabels lays out the middle item or items,
 * then _spreadInGroup walks each half outward, trying _PositionLabel first and falling back to the
 * recursive _placeLabels. Label positions are backed up before each attempt and restored
 * afterwards with the success flag, so every restore must follow a matching backup.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A contiguous run of labels treated as one unit; its span runs from the first item's start
    /// angle over the summed sweep of all items.
    /// </summary>
    public class _RadialBarDataLabelViewExGroup
    {
        /// <summary>
        /// Throws AssertError for a null or empty list. For example, items with sweeps 0.3 and 0.5
        /// give a group sweep of 0.8, starting at the first item's start angle.
        /// </summary>
        public _RadialBarDataLabelViewExGroup(List<_RadialBarDataLabelViewEx> items)
        {
            if (items != null && items.Count > 0)
            {
                _items = items;

                var total = 0.0;
                foreach (var item in items)
                {
                    var pointView = item._dataLabelView()._getPointView() as IBarRadialCartesianPointView;
                    total += pointView._getSweepAngle();

                    // Each item keeps a back reference, so an item belongs to the last group built
                    // from it.
                    item.group = this;
                }

                _sweep = total;

                _startAngle = items[0].startAngle();
            }
            else
            {
                throw new AssertError(ErrorCode._DataLabel_GroupItemParamIsInvalid, new object[] { items });
            }
        }

        private readonly List<_RadialBarDataLabelViewEx> _items;
        private readonly double _sweep;
        private readonly double _startAngle;

        public double sweep()
        {
            return _sweep;
        }

        public double startAngle()
        {
            return _startAngle;
        }

        /// <summary>
        /// Center of the group's span wrapped by _Utility._PI2; for example, start 1.0 and sweep
        /// 0.8 give 1.0 + 0.4 = 1.4.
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
        /// Leaves out labels flagged skipProcess, which _spreadInGroup sets on labels it could not
        /// place, so those labels drop out of overlap checks and pushes.
        /// </summary>
        public List<_RadialBarDataLabelViewEx> getItemsNeedConsiderCheck()
        {
            return ArrayExtension.filter(_items, a => a.skipProcess == false);
        }

        /// <summary>
        /// Returns a copy of the first or the second half of the labels, with the middle of an odd
        /// count going to the first half. For 5 labels, _half = floor(6 / 2) = 3, so fromStart
        /// yields indices 0 to 2 and otherwise 3 to 4; 0 or 1 labels return a full copy.
        /// </summary>
        private static List<_RadialBarDataLabelViewEx> _ConsiderCheck(List<_RadialBarDataLabelViewEx> labels, bool fromStart)
        {
            double _length = labels.Count;

            if (_length > 1)
            {
                var _half = (int)Math.floor((_length + 1) / 2.0);

                return fromStart ? ArrayExtension.slice(labels, 0, _half) : ArrayExtension.slice(labels, _half);
            }

            return ArrayExtension.slice(labels);
        }

        /// <summary>
        /// Compares only the facing halves: the tail half of the leading group, reversed so the
        /// label nearest the boundary comes first, against the head half of the other group. When
        /// not clockwise, the two groups swap roles before halving.
        /// </summary>
        public bool _isOverlapWith(_RadialBarDataLabelViewExGroup otherGroup, bool clockwise)
        {
            var myLabels = ArrayExtension.slice(getItemsNeedConsiderCheck());
            var otherLabels = ArrayExtension.slice(otherGroup.getItemsNeedConsiderCheck());

            if (clockwise != true)
            {
                var temp = myLabels;
                myLabels = otherLabels;
                otherLabels = temp;
            }

            var myLabelsConsiderCheck = _ConsiderCheck(myLabels, false);
            ArrayExtension.reverse(myLabelsConsiderCheck);
            var otherLabelsConsiderCheck = _ConsiderCheck(otherLabels, true);

            foreach (var labelA in myLabelsConsiderCheck)
            {
                var rect = labelA._getRotatedRectangle();
                var lines = labelA.linePoints;

                // Returns on the first label of the other half whose shape crosses labelA's
                // rotated rectangle or connecting lines.
                if (ArrayExtension.some(otherLabelsConsiderCheck, b => b._intersectsWithRotatedRectangleAndLines(rect, lines, labelA.connectingLineWidth())))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Treats the sorted list as a ring, so the last group's next is the first; with 3 groups,
        /// index 2 returns index 0. Returns null if this group is not in the list.
        /// </summary>
        public _RadialBarDataLabelViewExGroup getNext(List<_RadialBarDataLabelViewExGroup> sortedGroups)
        {
            var index = ArrayExtension.indexOf(sortedGroups, this);
            if (index == -1)
            {
                return null;
            }

            return index != sortedGroups.Count - 1 ? ArrayExtension.get(sortedGroups, index + 1) : ArrayExtension.get(sortedGroups, 0);
        }

        /// <summary>
        /// Ring order again: the first group's previous is the last one; returns null when this
        /// group is absent.
        /// </summary>
        public _RadialBarDataLabelViewExGroup getPrevious(List<_RadialBarDataLabelViewExGroup> sortedGroups)
        {
            var index = ArrayExtension.indexOf(sortedGroups, this);
            if (index == -1)
            {
                return null;
            }

            return index != 0 ? ArrayExtension.get(sortedGroups, index - 1) : ArrayExtension.get(sortedGroups, sortedGroups.Count - 1);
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
            return labels != null ? ArrayExtension.map(labels, a => a._getCurrentLabelInformation()) : new List<_LabelPositionInformation>();
        }

        /// <summary>
        /// Applies information to labels pairwise by index, and throws AssertError when either list
        /// is null or their lengths differ.
        /// </summary>
        public static void _setLabelInfos(List<_RadialBarDataLabelViewEx> labels, List<_LabelPositionInformation> informations)
        {
            if (labels != null && informations != null && labels.Count == informations.Count)
            {
                if (labels != null)
                {
                    var length = labels.Count;
                    int i = 0;
                    while (i < length)
                    {
                        ArrayExtension.get(labels, i)._setLabelInfo(ArrayExtension.get(informations, i));

                        i += 1;
                    }
                }
            }
            else
            {
                throw new AssertError(ErrorCode._DataLabel_LabelInfosParamIsInvalid, new object[] { labels });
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
        /// Takes the last label as the one to place and treats the rest as already placed. If it
        /// cannot be placed but a retry is allowed, the remaining labels are re-placed recursively
        /// under a push condition for it. Failed connection points are cached per label, so repeat
        /// attempts at the same point end at once.
        /// </summary>
        private bool _placeLabels(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption, bool clockwise, List<_RadialBarDataLabelViewEx> labels, List<ICondition> conditions, List<ICondition> groupConditions, bool isPush, bool isRetry = false)
        {
            if (labels.Count <= 0) 
                return false;

            // Works on a copy so the pop below leaves the caller's list unchanged.
            labels = ArrayExtension.slice(labels);

            var current = ArrayExtension.pop(labels);

            // A retry accepts an overlapping but in-order position on its first attempt; later
            // loop passes force this as well.
            var forceOverlap = isRetry;

            _backupLabels(labels);

            // The cache key joins the connection point's x and y with an empty separator.
            var key = ArrayExtension.join(new List<double> { current.connectionPoint.x, current.connectionPoint.y }, "");

            // A point already marked as failed returns false without trying again.
            if (current.cacheFailedPoints.ContainsKey(key))
            {
                if (DictionaryExtension.get(current.cacheFailedPoints, key))
                {
                    return false;
                }
            }

            var current2 = new List<_RadialBarDataLabelViewEx> { current };

            _backupLabels(current2);

            do
            {
                // On a retry the direction is inverted; _spreadInGroup passes an already inverted
                // direction, so the popped label searches in the group's own direction.
                var result = _PositionLabel(viewRect, pieCenter, layoutOption, current, isRetry ? clockwise == false : clockwise, labels, conditions, groupConditions, isPush, forceOverlap);
                if (result.success)
                {
                    return true;
                }

                // With no other labels left there is nothing to move out of the way, so no further
                // recovery is possible.
                if (labels.Count == 0)
                {
                    return false;
                }

                // The label's own search ran out, so its backed-up state is restored and the loop
                // ends in the shared failure path.
                if (!result.canRetry)
                {
                    _restoreLabels(current2, false);
                    break;
                }

                // Recurses on the remaining labels, which pops the next one, adding a
                // _PushGroupItemsCondition for the current label to the group conditions.
                var successes = _placeLabels(viewRect, pieCenter, layoutOption, clockwise, labels, conditions, ArrayExtension.concat(groupConditions,
                                                                              new List<ICondition>
                                                                              {
                                                                                  new _PushGroupItemsCondition(
                                                                                      new List
                                                                                          <_RadialBarDataLabelViewEx>
                                                                                      {
                                                                                          current
                                                                                      })
                                                                              }), isPush, false);

                if (successes)
                {
                    return true;
                }

                // Marks this point as failed, then rebuilds the key from the label's connection
                // point for the next pass, which forces overlap.
                DictionaryExtension.set(current.cacheFailedPoints, key, true);

                key = ArrayExtension.join(new List<double> { current.connectionPoint.x, current.connectionPoint.y }, "");
                forceOverlap = true;
            }
            while (labels.Count > 0);

            DictionaryExtension.set(current.cacheFailedPoints, key, true);

            // Clears the failure caches of the other labels and restores them, so later layout
            // passes start without stale failures.
            foreach (var label in labels)
            {
                label.cacheFailedPoints = new Dictionary<string, bool>();
            }

            _restoreLabels(labels, false);

            return false;
        }
        
        static _ValidateInformation _GetValidateInfo(_LabelPositionInformation posInfo, IRectangle viewRect, IPoint pieCenter, bool clockwise, _LabelLayoutInfo layoutOption)
        {
            var _validateInfo = new _ValidateInformation
            {
                posInfo = posInfo,
                pieCenter = pieCenter,
                viewRect = viewRect,
                layoutOption = layoutOption,
                clockwise = clockwise
            };

            return _validateInfo;
        }

        /// <summary>
        /// Steps through candidate locations from the label's current connection point, radius and
        /// angle until _getNextLocation returns null. Each candidate must pass the built-in
        /// conditions, the caller's conditions and the group conditions. When group conditions are
        /// present, the first candidate that passes is taken and the result code records any
        /// overlap. Without them, the candidate must be in order relative to the placed labels and
        /// free of overlap, or overlap is accepted only when forceOverlap is set. Running out of
        /// candidates returns _CannotPlaceUntilTimeout with canRetry false.
        /// </summary>
        _PositionLabelResult _PositionLabel(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption, _RadialBarDataLabelViewEx label, bool clockwise, List<_RadialBarDataLabelViewEx> placedLabels, List<ICondition> conditions, List<ICondition> groupConditions, bool isPush, bool forceOverlap)
        {
            var _startPosition = new _Location();

            var _conditions = new List<ICondition> {
                new _ConnectionPointCondition(),
                new _OffsetCondition(),
                new _ViewRectangleCondition()
            };

            var _currentPosition = default(_Location);

            _startPosition.point = label.connectionPoint;
            _startPosition.radius = label.offsetRadius;
            _startPosition.angle = label.labelAngle;
            _currentPosition = label._getNextLocation(layoutOption, _startPosition, isPush, clockwise, viewRect);

            for (; _currentPosition != null; _currentPosition = label._getNextLocation(layoutOption, _currentPosition, isPush, clockwise, viewRect))
            {
                var radius = _currentPosition.radius;
                var angle = _currentPosition.angle;

                var info = label._getLabelPositionEx(_currentPosition.point, radius, angle, pieCenter, viewRect, layoutOption);

                var _validateInfo = _GetValidateInfo(info, viewRect, pieCenter, clockwise, layoutOption);

                //check constraints.
                if (!label.validate(_conditions, _validateInfo))
                {
                    continue;
                }

                //check marked position of labels.
                if (!label.validate(conditions, _validateInfo))
                {
                    continue;
                }

                if (!label.validate(groupConditions, _validateInfo))
                {
                    continue;
                }

                //check overlap to other labels.
                if (groupConditions.Count > 0)
                {
                    // With group conditions the label is moved even when it overlaps placed
                    // labels; only the result code differs.
                    label._updateLabelInformation(info.rotatedRectangle, radius, angle, info.linePoints, info.connectionPoint);
                    return _LayoutHelper.__getPositionlabelResult(label.intersectWith(info, placedLabels) ? _PositionLabelResultCode._OverlapToTarget : _PositionLabelResultCode._Success, true);
                }

                // In-order candidates that overlap without forceOverlap, and out-of-order
                // candidates, are skipped and the search continues.
                if (label._isInOrder(info, placedLabels, pieCenter, clockwise))
                {
                    if (label.intersectWith(info, placedLabels) != true)
                    {
                        label._updateLabelInformation(info.rotatedRectangle, radius, angle, info.linePoints, info.connectionPoint);
                        return _LayoutHelper.__getPositionlabelResult(_PositionLabelResultCode._Success, true);
                    }

                    if (forceOverlap)
                    {
                        label._updateLabelInformation(info.rotatedRectangle, radius, angle, info.linePoints, info.connectionPoint);
                        return _LayoutHelper.__getPositionlabelResult(_PositionLabelResultCode._OverlapToTarget, true);
                    }
                }
            }

            return _LayoutHelper.__getPositionlabelResult(_PositionLabelResultCode._CannotPlaceUntilTimeout, false);
        }

        void _spreadInGroup(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption, List<_RadialBarDataLabelViewEx> labels, bool clockwise, _RadialBarDataLabelViewEx middleItem, List<ICondition> conditions)
        {
            labels = ArrayExtension.slice(labels);
            // Reversing the counterclockwise half makes both halves start from the label nearest
            // the middle and move outward.
            if (clockwise == false)
            {
                ArrayExtension.reverse(labels);
            }

            var placedLabels = new List<_RadialBarDataLabelViewEx>();
            // Seeded with the middle item, if any, so labels already clear of it and of earlier
            // accepted labels stay where they are. With an even count the list starts empty, so
            // the first label always goes through positioning.
            var groupHasPushed = new List<_RadialBarDataLabelViewEx>();

            if (middleItem != null)
            {
                ArrayExtension.push(groupHasPushed, middleItem);
            }

            var groupSpreadFailed = new List<_RadialBarDataLabelViewEx>();

            foreach (var label in labels)
            {
                if (groupHasPushed.Count > 0)
                {
                    if (label.intersectWith(label._getCurrentLabelInformation(), groupHasPushed) == false)
                    {
                        ArrayExtension.push(groupHasPushed, label);
                        ArrayExtension.push(placedLabels, label);
                        continue;
                    }
                }

                // Backed up so the retry below can move placed labels and the changes can be
                // released or undone afterwards.
                _backupLabels(placedLabels);

                var labelsToRetry = new List<_RadialBarDataLabelViewEx>();
                // This label goes last, so _placeLabels pops it first and treats the placed labels
                // as movable.
                labelsToRetry = ArrayExtension.concat(labelsToRetry, placedLabels);
                labelsToRetry = ArrayExtension.concat(labelsToRetry, new[] { label });

                // The first attempt moves only this label, with no group conditions, no push and
                // no forced overlap.
                var success = _PositionLabel(viewRect, pieCenter, layoutOption, label, clockwise, placedLabels, conditions, new List<ICondition>(), false, false).success;
                if (success == false)
                {
                    _backupLabels(new List<_RadialBarDataLabelViewEx> { label });
                    // The retry passes the opposite direction with isRetry set; this label is then
                    // searched in the original direction with forced overlap, while the recursion
                    // re-places the other labels in the opposite direction.
                    success = _placeLabels(viewRect, pieCenter, layoutOption, clockwise == false, labelsToRetry, conditions, new List<ICondition>(), false, true);
                    _restoreLabels(new List<_RadialBarDataLabelViewEx> { label }, success);
                }
    
                if (success)
                {
                    ArrayExtension.push(groupHasPushed, label);
                    ArrayExtension.push(placedLabels, label);
                }
                else
                {
                    // An unplaced label is excluded from later overlap checks and pushes through
                    // getItemsNeedConsiderCheck.
                    label.skipProcess = true;

                    ArrayExtension.push(groupSpreadFailed, label);
                }

                // Passes success to the restore of the placed labels, so a failed retry does not
                // keep its moves.
                _restoreLabels(placedLabels, success);
            }
        }

        /// <summary>
        /// Groups with fewer than two items are left unchanged. For count 5, middleIndex is 2: item
        /// 2 is laid out as the middle, group1 is items 0 to 1 and group2 is items 3 to 4, both
        /// under _MiddleLabelCondition. For count 4, middleIndex is 2: items 1 and 2 get middle
        /// layouts, group1 is items 0 to 1 and group2 is items 2 to 3, under a _MiddleCondition at
        /// item 2's start angle.
        /// </summary>
        public void _spreadLabels(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption)
        {
            var items = this.items();

            var count = items.Count;

            if (count <= 0)
            {
                return;
            }

            if (count <= 1)
            {
                return;
            }

            _RadialBarDataLabelViewEx middleItem = null;
            ICondition middleCondition = default;

            var group1 = default(List<_RadialBarDataLabelViewEx>);
            var group2 = default(List<_RadialBarDataLabelViewEx>);
            if (count % 2 == 1) //It's odd number
            {
                var middleIndex = (int)((count - 1) / 2.0);
                middleItem = ArrayExtension.get(items, middleIndex);
                middleItem._layoutMiddleItemPosition(viewRect, pieCenter, layoutOption);

                middleCondition = new _MiddleLabelCondition(middleItem);

                group1 = ArrayExtension.slice(items, 0, middleIndex);
                group2 = ArrayExtension.slice(items, middleIndex + 1);
            }
            else //It's even number
            {
                var middleIndex = (int)(count / 2.0);
                ArrayExtension.get(items, middleIndex - 1)._layoutMiddleItemPosition(viewRect, pieCenter, layoutOption);
                group1 = ArrayExtension.slice(items, 0, middleIndex);
                ArrayExtension.get(items, middleIndex)._layoutMiddleItemPosition(viewRect, pieCenter, layoutOption);

                middleCondition = new _MiddleCondition(ArrayExtension.get(items, middleIndex).startAngle());
                group2 = ArrayExtension.slice(items, middleIndex);
            }

            _spreadInGroup(viewRect, pieCenter, layoutOption, group1, false, middleItem, new List<ICondition> { middleCondition });

            // group1 must be spread first, because the second half is also checked against
            // group1's placed positions.
            _spreadInGroup(viewRect, pieCenter, layoutOption, group2, true, middleItem, new List<ICondition> { middleCondition, new _PlacedGroupItemsCondition(group1) });
        }

        /// <summary>
        /// The anchor is the first remaining label when clockwise and the last otherwise. The push
        /// fails at once if the anchor's label angle, moved by pushAngle, leaves its own center
        /// angle plus or minus half of angleRange. For example, center 1.0 and angleRange 0.6 give
        /// a window of 0.7 to 1.3, so a label angle of 1.2 pushed by 0.2 reaches 1.4 and returns
        /// false.
        /// </summary>
        public bool _push(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption, bool clockwise, double pushAngle, List<ICondition> groupConditions, _RadialBarDataLabelViewExGroup previousGroup)
        {
            var property = getItemsNeedConsiderCheck();
            var count = property.Count;
            var middleItem = ArrayExtension.get(property, clockwise ? 0 : count - 1);

            var labelAngle = middleItem.labelAngle + (clockwise ? pushAngle : -pushAngle);
            var angleRange = layoutOption.angleRange / 2.0;
            var centerAngle = middleItem.angle();
            var startAngle = centerAngle - angleRange;
            var endAngle = centerAngle + angleRange;

            if (_LayoutHelper.__isFitAngle(labelAngle, startAngle, endAngle) != true)
            {
                return false;
            }

            // The bound uses a clone of the anchor's connection point, so later moves of the
            // anchor do not shift it; a counterclockwise push also checks against the previous
            // group.
            var middleConditions = new List<ICondition> { new _GroupBoundCondition(middleItem.connectionPoint.clone(), pushAngle) };

            if (clockwise != true)
            {
                ArrayExtension.push(middleConditions, new _CheckGroupCondition(previousGroup));
            }

            // Reversing the clockwise list puts the anchor last, so _placeLabels pops and places
            // it first in both directions.
            property = ArrayExtension.slice(property);
            if (clockwise)
            {
                ArrayExtension.reverse(property);
            }

            // Runs in push mode with the group conditions always present, so each label takes its
            // first candidate that satisfies the conditions, overlapping or not.
            return _placeLabels(viewRect, pieCenter, layoutOption, clockwise, property, new List<ICondition>(),
                     ArrayExtension.concat(middleConditions, groupConditions), true, false);
        }
    }
}
