namespace CommandLine
{
    using System;

    /// <summary>
    /// Extends ArgumentAttribute to allow default designation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DefaultArgumentAttribute : ArgumentAttribute
    {
        /// <summary>
        /// Only passes the type to the base. It can be applied to fields only.
        /// </summary>
        public DefaultArgumentAttribute(ArgumentType type)
            : base(type)
        {
        }
    }
}
