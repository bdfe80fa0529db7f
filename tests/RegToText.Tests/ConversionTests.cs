/*
 * Converts registry exports end to end by running the program, then checks the translation rules
 * by calling RegFileObject directly. WriteExport builds a small version 5 export that several
 * tests share. Its three values cover a string, a dword and an expandable string. Console answers
 * go to Run as its second argument, which is how the tests answer the prompt about an existing
 * output file. The last test pairs every input line with the line it must become.
 */
using System.IO;
using System.Linq;
using System.Text;
using RegFileParser;
using Xunit;

namespace RegToText.Tests
{
    /// <summary>
    /// Converting a registry export to text, run as a user runs it, and the translation rules.
    /// </summary>
    public class ConversionTests
    {
        /// <summary>
        /// REGEDIT4 inputs are written in the same code page that RegFileObject falls back to when
        /// the file has no byte order mark.
        /// </summary>
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        /// <summary>A version 5 export, UTF-16LE with a byte order mark, as regedit writes it.</summary>
        private static void WriteExport(string path)
        {
            // Encoding.Unicode writes a byte order mark, so the reader switches to UTF-16LE; the
            // hex(2) bytes are UTF-16LE for %TEMP% plus a 00,00 terminator that TranslateData
            // trims.
            File.WriteAllLines(path, new[]
            {
                "Windows Registry Editor Version 5.00",
                "",
                "[HKEY_CURRENT_USER\\Software\\Demo]",
                "\"Name\"=\"caf\u00e9\"",
                "\"Count\"=dword:0000002a",
                "\"Path\"=hex(2):25,00,54,00,45,00,4d,00,50,00,25,00,00,00"
            }, Encoding.Unicode);
        }

        [Fact]
        public void ConvertsAnExportToTheDefaultOutputBesideIt()
        {
            using (Terminal terminal = new Terminal())
            {
                WriteExport(terminal.File("export.reg"));
                string output = terminal.Run("export.reg");
                // With no /e and no /o, the run reports UTF8 and names the output after the input,
                // with .txt.
                Assert.Contains("Using default encoding UTF8", output);
                Assert.Contains("Output file: export.txt", output);
                // Header, blank and key lines pass through unchanged; dword 0000002a is 42, and é
                // survives in UTF8 output.
                Assert.Equal(new[]
                {
                    "Windows Registry Editor Version 5.00",
                    "",
                    "[HKEY_CURRENT_USER\\Software\\Demo]",
                    "\"Name\"=[REG_SZ] caf\u00e9",
                    "\"Count\"=[REG_DWORD] 42",
                    "\"Path\"=[REG_EXPAND_SZ] %TEMP%"
                }, File.ReadAllLines(terminal.File("export.txt"), Encoding.UTF8));
            }
        }

        [Fact]
        public void NamedOutputGoesBesideTheInputAndAsciiStripsNonAscii()
        {
            using (Terminal terminal = new Terminal())
            {
                // The output name has no folder, so it goes beside the input in sub, not in the
                // working folder.
                Directory.CreateDirectory(terminal.File("sub"));
                WriteExport(terminal.File("sub/export.reg"));
                string output = terminal.Run("sub/export.reg /o:name.txt /e:ASCII");
                Assert.Contains("Selected encoding with ASCII", output);
                // ASCII output drops é, leaving caf.
                Assert.Contains("\"Name\"=[REG_SZ] caf", File.ReadAllLines(terminal.File("sub/name.txt")));
                Assert.False(File.Exists(terminal.File("name.txt")));
            }
        }

        [Fact]
        public void AnExistingOutputIsReplacedKeptOrTheRunEnds()
        {
            using (Terminal terminal = new Terminal())
            {
                WriteExport(terminal.File("export.reg"));
                File.WriteAllText(terminal.File("export.txt"), "old");

                // Any answer other than y or n ends the run without writing.
                string invalid = terminal.Run("export.reg", "maybe\n");
                Assert.Contains("Invalid response. Terminated.", invalid);
                // Ctrl+D gives no answer; typed ahead of the prompt, Ctrl+V passes it on.
                Assert.Contains("Invalid response. Terminated.", terminal.Run("export.reg", "\x16\x04"));
                // Neither refused run touched the old export.txt.
                Assert.Equal("old", File.ReadAllText(terminal.File("export.txt")));

                // n keeps the old file and writes the output under a timestamped name.
                string kept = terminal.Run("export.reg", "n\n");
                Assert.Contains("Timestamped output file.", kept);
                Assert.Equal("old", File.ReadAllText(terminal.File("export.txt")));
                string stamped = Directory.GetFiles(terminal.Folder, "export_*.txt").Single();
                // The stamp is two six-digit groups joined to the base name by underscores.
                Assert.Matches(@"export_\d{6}_\d{6}\.txt$", stamped);
                Assert.Contains("\"Count\"=[REG_DWORD] 42", File.ReadAllLines(stamped));

                File.WriteAllText(terminal.File("export.log"), "old");
                // The stamped name keeps the output's own extension, here .log.
                terminal.Run("export.reg /o:export.log", "n\n");
                Assert.Equal("old", File.ReadAllText(terminal.File("export.log")));
                Assert.Matches(@"export_\d{6}_\d{6}\.log$", Directory.GetFiles(terminal.Folder, "export_*.log").Single());

                // y deletes the old file and writes the new output under the same name.
                string replaced = terminal.Run("export.reg", "y\n");
                Assert.Contains("Deleted existing output file.", replaced);
                Assert.Contains("\"Count\"=[REG_DWORD] 42", File.ReadAllLines(terminal.File("export.txt")));
            }
        }

        [Fact]
        public void SilentRunPrintsNothingAndWritesTheOutput()
        {
            using (Terminal terminal = new Terminal())
            {
                WriteExport(terminal.File("export.reg"));
                // /s silences the encoding message, the output-file message and the ^^^^^ line,
                // but the conversion still happens.
                string output = terminal.Run("export.reg /s");
                Assert.DoesNotContain("encoding", output);
                Assert.DoesNotContain("Output file", output);
                Assert.DoesNotContain("^^^^^", output);
                Assert.Contains("\"Count\"=[REG_DWORD] 42", File.ReadAllLines(terminal.File("export.txt")));
            }
        }

        [Fact]
        public void RejectsAnInputThatIsNoRegistryExport()
        {
            using (Terminal terminal = new Terminal())
            {
                // The first line is close to a header but matches neither exactly, so the .reg
                // check passes and the header check fails.
                File.WriteAllLines(terminal.File("notes.reg"), new[] { "Windows Registry Editor", "[HKEY_CURRENT_USER\\A]" });
                Assert.Contains("has no registry header", terminal.Run("notes.reg"));
                Assert.False(File.Exists(terminal.File("notes.txt")));

                // A valid export with the wrong extension is refused before it is opened.
                WriteExport(terminal.File("export.dat"));
                Assert.Contains("is not a registry file ending in .reg", terminal.Run("export.dat"));

                Assert.Contains("Input file 'missing.reg' does not exist.", terminal.Run("missing.reg"));
                // None of the three refused inputs leaves a .txt file.
                Assert.Empty(Directory.GetFiles(terminal.Folder, "*.txt"));
            }
        }

        [Fact]
        public void DemoTranslatesOnlyTheFirst250Lines()
        {
            using (Terminal terminal = new Terminal())
            {
                // One header plus 299 value lines, v2 to v300: 300 lines in all.
                File.WriteAllLines(terminal.File("big.reg"), new[] { "REGEDIT4" }
                    .Concat(Enumerable.Range(2, 299).Select(line => "\"v" + line + "\"=dword:00000001")), Ansi);
                terminal.Run("big.reg");
                string[] lines = File.ReadAllLines(terminal.File("big.txt"));
                // Only the first 250 raw lines are read: the header and v2 to v250.
                Assert.Equal(250, lines.Length);
                Assert.Equal("\"v250\"=[REG_DWORD] 1", lines.Last());
            }
        }

        [Fact]
        public void TranslatesEachTypeAndDecodesBinaryByItsLabel()
        {
            using (Terminal terminal = new Terminal())
            {
                // Entries alternate between an input line and the line it must become. A null
                // expectation marks a continuation line that merges into the line before it. Lines
                // that are not values, a value whose data fails to parse (Deleted), a qword-sized
                // type with the wrong byte count (Short, two bytes for hex(4)), and type hex(c),
                // which is 12 and hits the default case, all pass through unchanged.
                string[] pairs =
                {
                    "REGEDIT4", "REGEDIT4",
                    "", "",
                    "[HKEY_LOCAL_MACHINE\\SOFTWARE\\Rules]", "[HKEY_LOCAL_MACHINE\\SOFTWARE\\Rules]",
                    "[-HKEY_LOCAL_MACHINE\\SOFTWARE\\Gone]", "[-HKEY_LOCAL_MACHINE\\SOFTWARE\\Gone]",
                    "; comment", "; comment",
                    "\"Str\"=\"a \\\\ b \\\" c \u00e9\"", "\"Str\"=[REG_SZ] a \\ b \" c \u00e9",
                    "@=dword:ffffffff", "@=[REG_DWORD] 4294967295",
                    "\"None\"=hex(0):", "\"None\"=[REG_NONE<ASCII,1-byte>] ",
                    "\"Sz\"=hex(1):68,00,69,00,00,00", "\"Sz\"=[REG_SZ] hi",
                    "\"Link\"=hex(6):5c,00,41,00", "\"Link\"=[REG_LINK] \\A",
                    "\"Le\"=hex:48,00,69,00", "\"Le\"=[REG_BINARY<UTF16-LE,2-byte>] Hi",
                    "\"Be\"=hex(3):00,48,00,69", "\"Be\"=[REG_BINARY<UTF16-BE,2-byte>] Hi",
                    "\"Ascii\"=hex(8):41,42,00", "\"Ascii\"=[REG_RESOURCE_LIST<ASCII,1-byte>] AB",
                    "\"Utf8\"=hex(9):c3,a9", "\"Utf8\"=[REG_FULL_RESOURCE_DESCRIPTOR<UTF8,3-byte>] \u00e9",
                    "\"Utf8Four\"=hex(a):f0,9f,98,80", "\"Utf8Four\"=[REG_RESOURCE_REQUIREMENTS_LIST<UTF8,4-byte>] \U0001F600",
                    "\"Ansi\"=hex:e9,41", "\"Ansi\"=[REG_BINARY<ANSI,1-byte>] \u00e9A",
                    "\"Dword\"=hex(4):2a,00,00,00", "\"Dword\"=[REG_DWORD] 42",
                    "\"Big\"=hex(5):00,00,01,00", "\"Big\"=[REG_DWORD_BIG_ENDIAN] 256",
                    "\"Qword\"=hex(b):00,00,00,00,01,00,00,00", "\"Qword\"=[REG_QWORD] 4294967296",
                    "\"Multi\"=hex(7):61,00,00,00,00,00,62,00,00,00,00,00", "\"Multi\"=[REG_MULTI_SZ] a, b",
                    "\"Long\"=hex:41,42,\\", "\"Long\"=[REG_BINARY<ASCII,1-byte>] ABCD",
                    "  43,44", null,
                    "\"Short\"=hex(4):01,02", "\"Short\"=hex(4):01,02",
                    "\"Unknown\"=hex(c):01", "\"Unknown\"=hex(c):01",
                    "\"Deleted\"=-", "\"Deleted\"=-"
                };
                // Only the input lines are written, in Windows-1252, so the é in Str is one byte
                // that the reader decodes back.
                File.WriteAllLines(terminal.File("rules.reg"), pairs.Where((line, i) => i % 2 == 0), Ansi);

                // Called directly, with no parser, so the encoding is passed as the TextEncoding
                // member name.
                new RegFileObject(terminal.File("rules.reg"), terminal.File("rules.txt"), "UTF8");

                // None has zero bytes; Label finds no pairs, and All on an empty array is true, so
                // the label is ASCII and the text is empty, leaving a trailing space. Ansi, e9,41,
                // is odd in length, not all below 0x80, and invalid UTF-8, so it is decoded as
                // ANSI. Big, 00,00,01,00 read most significant first, gives 256. Qword, reversed,
                // has its 01 at bit 32, giving 4294967296. Long joins '43,44' after trimming its
                // indent, so the bytes are 41 to 44, read as ASCII ABCD.
                Assert.Equal(pairs.Where((line, i) => i % 2 == 1 && line != null), File.ReadAllLines(terminal.File("rules.txt"), Encoding.UTF8));
            }
        }
    }
}
