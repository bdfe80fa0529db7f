namespace CommandLine
{
    /// <summary>
    /// How often an argument may be given on the command line.
    /// </summary>
    public enum ArgumentType
    {
        /// <summary>
        /// The argument may be left off or given once.
        /// </summary>
        AtMostOnce
    }
}
