/*
 * Declares a property-only attribute that tags a property with an integer Group.
 */
namespace NPOIUtil
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public class SimilarKeyAttribute : Attribute
    {
        /// <summary>
        /// Stays zero unless set by name where applied.
        /// </summary>
        public int Group { get; set; }

    }
}
