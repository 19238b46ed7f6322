namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 事件类型。
    /// </summary>
    public enum MotionEventAction
    {
        /// <summary>
        /// 拖曳开始。
        /// </summary>
        DragStart = 0,
        /// <summary>
        /// 拖曳结束。
        /// </summary>
        DragEnd = 1,
        /// <summary>
        /// 拖曳中。
        /// </summary>
        DragMove = 2,
        /// <summary>
        /// 拖曳取消。
        /// </summary>
        DragCancel = 3,
        /// <summary>
        /// MouseDown。
        /// </summary>
        MouseDown = 5,
        /// <summary>
        /// MouseMove。
        /// </summary>
        MouseMove = 6,
        /// <summary>
        /// MouseUp。
        /// </summary>
        MouseUp = 7,
        /// <summary>
        /// MouseOver。
        /// </summary>
        MouseOver = 8,
        /// <summary>
        /// MouseEnter。
        /// </summary>
        MouseEnter = 11,
        /// <summary>
        /// MouseLeave。
        /// </summary>
        MouseLeave = 12,
        /// <summary>
        /// MouseWheel。
        /// </summary>
        MouseWheel = 13,
        /// <summary>
        /// 点击。
        /// </summary>
        Click = 10,
        /// <summary>
        /// 双击。
        /// </summary>
        DoubleClick = 14
    }
}
