namespace RegToText
{
    /// <summary>
    /// The output encodings that /e accepts. RegFileObject receives the member's name.
    /// </summary>
    public enum TextEncoding
    {
        UTF8,
        ASCII
    }
}
