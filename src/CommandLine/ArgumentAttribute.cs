namespace CommandLine
{
    using System;

    /// <summary>
    /// Marks a public field that the Parser fills from a command-line switch.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ArgumentAttribute : Attribute
    {
        /// <summary>
        /// Takes how often the argument may be given. It can be applied to fields only.
        /// </summary>
        public ArgumentAttribute(ArgumentType type)
        {
            Type = type;
        }

        /// <summary>
        /// How often the argument may be given.
        /// </summary>
        public ArgumentType Type { get; private set; }

        /// <summary>
        /// The one-letter switch, e.g. "h" for /h.
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// The full switch. The field's own name is used when it is not set.
        /// </summary>
        public string LongName { get; set; }

        /// <summary>
        /// The description printed in the usage.
        /// </summary>
        public string HelpText { get; set; }

        /// <summary>
        /// The extension given to a file name that has none, e.g. ".txt".
        /// </summary>
        public string DefaultFileExt { get; set; }
    }
}
