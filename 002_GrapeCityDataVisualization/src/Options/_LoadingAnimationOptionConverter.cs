/*
 * Turns a JSON loading-animation setting into an IAnimationOption. Null, undefined and false give
 * null. True gives an animation with mode none, zero duration, zero start delay and linear easing.
 * An object is copied member by member onto a new _AnimationOption. Other JSON types are reported
 * as ORC_INVALID_TYPE and return null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public class _LoadingAnimationOptionConverter:_JsonDeserializerConverter<IAnimationOption>
    {
        public _LoadingAnimationOptionConverter(bool strictMode):base(strictMode)
        {

        }
        public override IAnimationOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined()) return null;
            if (json._isTypeBoolean())
            {
                if (json._asBoolean())
                {
                    return new _AnimationOption(null,context._strictMode)
                    {
                        mode = AnimationMode.none,
					    duration = 0,
					    easing = AnimationEasing.linear,
					    startDelay = 0
                    };
                }
                return null;
            }
            if (json._isTypeObject())
            {
                return context._assignWithMemberTypeName<_AnimationOption>(new _AnimationOption(null,context._strictMode), json);
            }
            this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
            return null;
        }
    }
}
