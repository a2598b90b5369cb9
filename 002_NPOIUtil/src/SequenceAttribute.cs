/*
 * Declares an attribute, allowed only on properties, that carries one integer.
 */
using System;


namespace NPOIUtil
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SequenceAttribute : Attribute
    {
        /// <summary>
        /// Stays zero unless set by name where applied.
        /// </summary>
        public int No { get; set; }
    }
}
