/*
 * Applies raw JSON to option objects. The strictMode overload wraps the flag in a deserializer
 * context. The context overload records the JSON on the target through _setOption and then
 * deserializes it into that target. toOption first builds the target from its class name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Text.Json;
    using TypeScript;
    using GrapeCity.DataVisualization.Options;


    partial class JsonOption
    {
        
        public static T to<T>(T target, JsonElement? option, bool? strictMode) where T:IOption
        {
            return to(target,option,new _JsonDeserializerContext(strictMode));
        }

        public static T to<T>(T target, JsonElement? option, IJsonDeserializerContext context) where T:IOption
        {
            // When there is no option, the target is returned untouched.
            if (!option.HasValue)
                return target;
            ((_Option)(object)target)._setOption(option);
            return _JsonDeserializer._deserializeObject(target, option, context);
        }

        public static T toOption<T>(string optionClassName, JsonElement? option, IJsonDeserializerContext context) where T:IOption
        {
            var path = _ModuleIdentifier.@Default + optionClassName;
            // The name is prefixed with _ModuleIdentifier.Default and looked up in the assembly
            // that defines IOption; an unknown name gives null here, and CreateInstance then
            // throws.
            var optionClassType = typeof(IOption).Assembly.GetType(path);
            var result = (IOption)Activator.CreateInstance(optionClassType, new object[] { null, context._strictMode });
            if (option.HasValue)
            {
                ((_Option)result)._setOption(option);
                result = to(result, option, context);
            }
            return (T)result;
        }
    }
}
