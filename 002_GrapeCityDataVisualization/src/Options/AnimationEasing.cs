namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Values 0 to 31 are explicit and pair with the camelCase names in the trailing comments.
    /// Linear is zero, so an unset easing means Linear. Apart from Linear and Swing, the easings
    /// come in In, Out and InOut triplets.
    /// </summary>
    public enum AnimationEasing
    {
        Linear = 0,//'linear',
        Swing = 1,//'swing',
        EaseInQuad = 2,//'easeInQuad',
        EaseOutQuad = 3,//'easeOutQuad',
        EaseInOutQuad = 4,//'easeInOutQuad',
        EaseInCubic = 5,//'easeInCubic',
        EaseOutCubic = 6,//'easeOutCubic',
        EaseInOutCubic = 7,//'easeInOutCubic',
        EaseInQuart = 8,//'easeInQuart',
        EaseOutQuart = 9,//'easeOutQuart',
        EaseInOutQuart = 10,//'easeInOutQuart',
        EaseInQuint = 11,//'easeInQuint',
        EaseOutQuint = 12,//'easeOutQuint',
        EaseInOutQuint = 13,//'easeInOutQuint',
        EaseInSine = 14,//'easeInSine',
        EaseOutSine = 15,//'easeOutSine',
        EaseInOutSine = 16,//'easeInOutSine',
        EaseInExpo = 17,//'easeInExpo',
        EaseOutExpo = 18,//'easeOutExpo',
        EaseInOutExpo = 19,//'easeInOutExpo',
        EaseInCirc = 20,//'easeInCirc',
        EaseOutCirc = 21,//'easeOutCirc',
        EaseInOutCirc = 22,//'easeInOutCirc',
        EaseInBack = 23,//'easeInBack',
        EaseOutBack = 24,//'easeOutBack',
        EaseInOutBack = 25,//'easeInOutBack',
        EaseInBounce = 26,//'easeInBounce',
        EaseOutBounce = 27,//'easeOutBounce',
        EaseInOutBounce = 28,//'easeInOutBounce',
        EaseInElastic = 29,//'easeInElastic',
        EaseOutElastic = 30,//'easeOutElastic',
        EaseInOutElastic = 31,//'easeInOutElastic'
    }
}
