using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RegFileParser
{
    /// <summary>
    /// Translates a registry export (.reg) into a readable text file. The constructor does the
    /// whole conversion. This unlicensed demo reads and translates only the first 250 lines.
    /// </summary>
    public class RegFileObject
    {
        /// <summary>The lines of an input that the demo reads, translates and writes as its one chunk.</summary>
        private const int DemoLineLimit = 250;

        /// <summary>Windows-1252: REGEDIT4 files and ANSI binary data.</summary>
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        /// <summary>The type names of hex(0) to hex(b).</summary>
        private static readonly string[] TypeNames = { "REG_NONE", "REG_SZ", "REG_EXPAND_SZ", "REG_BINARY", "REG_DWORD", "REG_DWORD_BIG_ENDIAN",
            "REG_LINK", "REG_MULTI_SZ", "REG_RESOURCE_LIST", "REG_FULL_RESOURCE_DESCRIPTOR", "REG_RESOURCE_REQUIREMENTS_LIST", "REG_QWORD" };

        /// <summary>
        /// Checks that inputFile is a registry export, then writes its translated lines to
        /// outputFile in the encoding named UTF8 or ASCII. An invalid input prints one line that
        /// says why and writes no output file.
        /// </summary>
        public RegFileObject(string inputFile, string outputFile, string encodingName)
        {
            if (!inputFile.EndsWith(".reg", StringComparison.OrdinalIgnoreCase))
            {
                Console.WriteLine("Input file '{0}' is not a registry file ending in .reg.", inputFile);
                return;
            }
            if (!File.Exists(inputFile))
            {
                Console.WriteLine("Input file '{0}' does not exist.", inputFile);
                return;
            }

            List<string> lines = new List<string>();
            // Version 5 exports are UTF-16LE with a byte order mark; REGEDIT4 ones have none.
            using (StreamReader reader = new StreamReader(inputFile, Ansi, true))
            {
                string pending = null;
                string line;
                for (int read = 0; read < DemoLineLimit && (line = reader.ReadLine()) != null; read++)
                {
                    // A line that ends in a backslash goes on in the next line.
                    line = pending == null ? line : pending + line.TrimStart();
                    pending = line.EndsWith("\\") ? line.Substring(0, line.Length - 1) : null;
                    if (pending == null)
                    {
                        lines.Add(line);
                    }
                }
                if (pending != null)
                {
                    lines.Add(pending);
                }
            }

            string header = lines.Count > 0 ? lines[0].TrimEnd() : "";
            if (header != "Windows Registry Editor Version 5.00" && header != "REGEDIT4")
            {
                Console.WriteLine("Input file '{0}' has no registry header 'Windows Registry Editor Version 5.00' or 'REGEDIT4'.", inputFile);
                return;
            }

            bool ascii = encodingName == "ASCII";
            using (StreamWriter writer = new StreamWriter(outputFile, false, ascii ? Encoding.ASCII : Encoding.UTF8))
            {
                foreach (string line in lines)
                {
                    string text = Translate(line);
                    // ASCII output strips every character below decimal 31 or above 127.
                    writer.WriteLine(ascii ? new string(text.Where(c => c >= 31 && c <= 127).ToArray()) : text);
                }
            }
        }

        /// <summary>
        /// A value line keeps its name part and gets its data as "[TYPE] text". Every other line,
        /// and a value whose data cannot be translated, goes out as it is.
        /// </summary>
        private static string Translate(string line)
        {
            Match value = Regex.Match(line, @"^(@|""(?:[^""\\]|\\.)*"")=(.*)$");
            string text = value.Success ? TranslateData(value.Groups[2].Value) : null;
            return text == null ? line : value.Groups[1].Value + "=" + text;
        }

        /// <summary>
        /// Translates a string, dword: or hex data, or returns null.
        /// </summary>
        private static string TranslateData(string data)
        {
            Match match = Regex.Match(data, @"^""(.*)""$");
            if (match.Success)
            {
                return "[REG_SZ] " + Regex.Replace(match.Groups[1].Value, @"\\([\\""])", "$1");
            }
            match = Regex.Match(data, @"^dword:([0-9a-fA-F]{8})$");
            if (match.Success)
            {
                return "[REG_DWORD] " + Convert.ToUInt32(match.Groups[1].Value, 16);
            }
            match = Regex.Match(data, @"^hex(?:\(([0-9a-fA-F]{1,2})\))?:((?:[0-9a-fA-F]{2},)*[0-9a-fA-F]{2})?$");
            if (!match.Success)
            {
                return null;
            }
            // Plain hex: is binary data, as hex(3) is.
            int type = match.Groups[1].Success ? Convert.ToInt32(match.Groups[1].Value, 16) : 3;
            byte[] bytes = match.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(b => Convert.ToByte(b, 16)).ToArray();
            switch (type)
            {
                case 1:
                case 2:
                case 6:
                    return "[" + TypeNames[type] + "] " + Encoding.Unicode.GetString(bytes).TrimEnd('\0');
                case 4:
                case 5:
                case 11:
                    if (bytes.Length != (type == 11 ? 8 : 4))
                    {
                        return null;
                    }
                    // hex(5) is big-endian; hex(4) and hex(b) are little-endian.
                    IEnumerable<byte> mostSignificantFirst = type == 5 ? bytes : bytes.Reverse();
                    return "[" + TypeNames[type] + "] " + mostSignificantFirst.Aggregate(0UL, (number, b) => number << 8 | b);
                case 7:
                    return "[REG_MULTI_SZ] " + string.Join(", ", Encoding.Unicode.GetString(bytes).Split('\0').Where(s => s.Length > 0));
                case 0:
                case 3:
                case 8:
                case 9:
                case 10:
                    Encoding encoding;
                    string label = Label(bytes, out encoding);
                    return "[" + TypeNames[type] + "<" + label + ">] " + encoding.GetString(bytes).TrimEnd('\0');
                default:
                    return null;
            }
        }

        /// <summary>
        /// Names the encoding that binary data is decoded with, one of the values that the help
        /// lists, and gives that encoding.
        /// </summary>
        private static string Label(byte[] bytes, out Encoding encoding)
        {
            bool pairs = bytes.Length >= 2 && bytes.Length % 2 == 0;
            if (pairs && bytes.Where((b, i) => i % 2 == 1).All(b => b == 0))
            {
                encoding = Encoding.Unicode;
                return "UTF16-LE,2-byte";
            }
            if (pairs && bytes.Where((b, i) => i % 2 == 0).All(b => b == 0))
            {
                encoding = Encoding.BigEndianUnicode;
                return "UTF16-BE,2-byte";
            }
            if (bytes.All(b => b < 0x80))
            {
                encoding = Encoding.ASCII;
                return "ASCII,1-byte";
            }
            encoding = Encoding.UTF8;
            try
            {
                new UTF8Encoding(false, true).GetString(bytes);
                // In valid UTF-8 only the first byte of a 4-byte sequence is 0xF0 or above.
                return bytes.Any(b => b >= 0xF0) ? "UTF8,4-byte" : "UTF8,3-byte";
            }
            catch (DecoderFallbackException)
            {
                encoding = Ansi;
                return "ANSI,1-byte";
            }
        }
    }
}
