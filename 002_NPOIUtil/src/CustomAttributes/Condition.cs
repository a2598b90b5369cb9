/*
 * Declares four empty marker attributes, each limited to properties and holding no data, so code
 * that reads them can only check whether a property carries one.
 */
using System;

namespace NPOIUtil.CustomAttributes
{
    /// <summary>
    /// AllowMultiple stays at its default of false, so each marker can appear at most once on a
    /// property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AddConditionAttribute : Attribute
    {
        public AddConditionAttribute() { }
    }
    [AttributeUsage(AttributeTargets.Property)]
    public class DeleteConditionAttribute : Attribute
    {
        public DeleteConditionAttribute() { }
    }
    [AttributeUsage(AttributeTargets.Property)]
    public class ModifyConditionAttribute : Attribute
    {
        public ModifyConditionAttribute() { }
    }
    [AttributeUsage(AttributeTargets.Property)]
    public class UpdateConditionAttribute : Attribute
    {
        public UpdateConditionAttribute() { }
    }
}
