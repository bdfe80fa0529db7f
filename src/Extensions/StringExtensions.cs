using System.Text;

namespace Extensions
{
    /// <summary>
    /// String helpers for the console screens and the demo page's address.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Wraps each line at spaces so that no line is longer than width, breaking a word only
        /// where it is longer than width itself. The text's own line breaks stay and the result
        /// ends with one. A width below 1 wraps nothing, as when the console width is 0 because
        /// the output is redirected.
        /// </summary>
        public static string FormatToWidth(this string text, int width)
        {
            StringBuilder result = new StringBuilder();
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            // A text that ends with a line break has no line after it.
            int count = text.EndsWith("\n") ? lines.Length - 1 : lines.Length;
            for (int i = 0; i < count; i++)
            {
                string rest = lines[i];
                while (width > 0 && rest.Length > width)
                {
                    int cut = rest.LastIndexOf(' ', width);
                    if (cut <= 0)
                    {
                        cut = width;
                    }
                    result.Append(rest.Substring(0, cut)).Append("\r\n");
                    rest = rest.Substring(cut).TrimStart(' ');
                }
                result.Append(rest).Append("\r\n");
            }
            return result.ToString();
        }

        /// <summary>
        /// Encrypt and Decrypt are the pair that App.getOneEncoder and Main apply to the demo
        /// page's address. This build holds no cipher for them: both hand the text back
        /// unchanged, so the address reaches launchBrowser as it was built.
        /// </summary>
        public static string Encrypt(this string text)
        {
            return text;
        }

        /// <summary>
        /// The counterpart of Encrypt; hands the text back unchanged.
        /// </summary>
        public static string Decrypt(this string text)
        {
            return text;
        }
    }
}
