/*
 * Marker attribute with no data that can only be applied to properties.
 */
namespace SceneNG.SvcWcfBddSceneNg
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public class DoNotSerializeAttribute : Attribute
    {
        public DoNotSerializeAttribute()
        {
        }
    }

}
