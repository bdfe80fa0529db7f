/*
 * Runs the built program through a Terminal for each screen and usage error, the way a user would,
 * then checks what was printed and which files exist afterwards. Each test disposes of its own
 * Terminal. All runs within one test use paths from the same terminal folder, so later assertions
 * can see files that earlier runs left or refused to write. Footer is the line the version screen
 * must show and the help and licence screens must not.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace RegToText.Tests
{
    /// <summary>
    /// The screens and usage errors of the command line, run as a user runs them.
    /// </summary>
    public class CommandLineTests
    {
        private const string Footer = "This is unlicensed \"demo\" software";

        [Fact]
        public void HelpShowsTheFullHelpWrappedToTheConsole()
        {
            using (Terminal terminal = new Terminal())
            {
                string output = terminal.Run("/h");
                Assert.Contains("RegToText Help", output);
                // \s+ lets the gap between the .FILENAME placeholder and the executable name be
                // spaces or a wrapped line break.
                Assert.Matches(@"\.FILENAME\s+RegToText\.exe", output);
                Assert.DoesNotContain(Footer, output);
                // FormatToWidth wraps to the console's width less 5, so no line is wider than the
                // 120 columns (a curly quote shows as two characters here).
                Assert.All(output.Split('\n'), line => Assert.True(line.TrimEnd('\r').Length <= 120, line));
            }
        }

        [Fact]
        public void VersionShowsVersionCopyrightAndTheLicenceFooter()
        {
            using (Terminal terminal = new Terminal())
            {
                // /v is the version screen, the only screen tested here that carries Footer.
                string output = terminal.Run("/v");
                Assert.Contains("RegToText Version 1.0.0.0", output);
                Assert.Contains("2016 Northwind Labs", output);
                Assert.Contains(Footer, output);
            }
        }

        [Fact]
        public void LicenceShowsTheAgreementWithoutFooterAlsoWhenRedirectedToAFile()
        {
            using (Terminal terminal = new Terminal())
            {
                // /license is the long name of the switch that the redirected run below gives as
                // /l, so both names are exercised.
                string output = terminal.Run("/license");
                Assert.Contains("REGTOTEXT END USER LICENSE AGREEMENT", output);
                Assert.DoesNotContain(Footer, output);

                // 'regtotext /l > RTTLic.txt': the console width is 0 and nothing is wrapped.
                ProcessStartInfo info = new ProcessStartInfo("mono", "'" + Terminal.Exe + "' /l")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    StandardOutputEncoding = Encoding.Unicode
                };
                // HOME is set to the test folder, so Mono's per-user data under .mono comes from
                // there, as in DemoPageOpensInTheUsersBrowser.
                info.EnvironmentVariables["HOME"] = terminal.Folder;
                using (Process process = Process.Start(info))
                {
                    // Reading all output before WaitForExit keeps the child from blocking on a
                    // full output pipe.
                    string file = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    Assert.Equal(0, process.ExitCode);
                    // With no wrapping, the heading is followed directly by one CRLF and the
                    // paragraph's first words.
                    Assert.Contains("1.  GRANT OF LICENSE\r\nThis Section of the EULA describes", file);
                }
            }
        }

        [Fact]
        public void OutputWithoutInputFilePrintsTheMessageAndUsage()
        {
            using (Terminal terminal = new Terminal())
            {
                // The parser accepts /o on its own; the program then refuses it and prints its own
                // one-line usage, not the parser's field list.
                string output = terminal.Run("/o:out.txt");
                Assert.Contains("Output text file (/o:) parameter must be used in conjuction with input registry file parameter.", output);
                Assert.Contains("Usage: RegToText.exe [/h] [/v] [/s] inputfile.reg", output);
                // A refused run must not create the output file.
                Assert.False(File.Exists(terminal.File("out.txt")));
            }
        }

        [Fact]
        public void UnknownSwitchPrintsTheParsersUsage()
        {
            using (Terminal terminal = new Terminal())
            {
                // /x matches no field's long or short name, so Parse returns the unknown-switch
                // error and ParseArgumentsWithUsage prints the field list.
                string output = terminal.Run("/x");
                Assert.Contains("Unknown switch '/x'.", output);
                Assert.Contains("Usage:", output);
                // An enum field lists its member names in declaration order inside braces; \s+
                // covers the padding of the {0,-38} column.
                Assert.Matches(@"/e\|/encoding:\{UTF8\|ASCII\}\s+Output encoding", output);
                // The default argument's usage entry is its LongName alone, with no slash or
                // value.
                Assert.Matches(@"\[drive:\]\[path\]inputfile\.reg\s+Input registry file", output);
            }
        }

        [Fact]
        public void ParserRejectsRepeatsAndBadValuesAndCompletesFileNames()
        {
            using (Terminal terminal = new Terminal())
            {
                // A minimal REGEDIT4 export, so runs that get past the parser have valid input.
                File.WriteAllLines(terminal.File("export.reg"), new[] { "REGEDIT4", "\"A\"=dword:00000001" }, Encoding.ASCII);

                // /v and /version name the same AtMostOnce field; the error quotes the second one,
                // and parsing stops before the version screen.
                string repeated = terminal.Run("/v /version");
                Assert.Contains("Switch '/version' may be given only once.", repeated);
                Assert.DoesNotContain("Version 1.0.0.0", repeated);

                // UTF16 is not a TextEncoding name, so Enum.IsDefined fails and no conversion
                // runs.
                string badValue = terminal.Run("export.reg /e:UTF16");
                Assert.Contains("'UTF16' is not a valid value for '/e:UTF16'.", badValue);
                Assert.Empty(Directory.GetFiles(terminal.Folder, "*.txt"));

                // A second non-switch argument maps to the default field again, and the message
                // names it by its LongName.
                string secondInput = terminal.Run("export.reg other.reg");
                Assert.Contains("Only one [drive:][path]inputfile.reg may be given; 'other.reg' is a second.", secondInput);

                // /o without a colon gives a null value, which a string field refuses.
                string missingValue = terminal.Run("export.reg /o");
                Assert.Contains("Switch '/o' needs a value", missingValue);
                Assert.Empty(Directory.GetFiles(terminal.Folder, "*.txt"));

                // Long switch name, and DefaultFileExt for both the input and the output name.
                terminal.Run("export /output:out");
                // Neither 'export' nor 'out' has an extension, so DefaultFileExt adds .reg and
                // .txt; the last written line is the translated dword.
                Assert.Equal("\"A\"=[REG_DWORD] 1", File.ReadAllLines(terminal.File("out.txt")).Last());
            }
        }

        [Fact]
        public void DemoPageOpensInTheUsersBrowser()
        {
            using (Terminal terminal = new Terminal())
            {
                // Creates a per-user registry key under HOME that records the default handler for
                // http links, in Mono's folder layout.
                string key = Path.Combine(terminal.Folder, ".mono/registry/CurrentUser/software/microsoft/windows/shell/associations/urlassociations/http/userchoice");
                Directory.CreateDirectory(key);
                File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"Progid\" type=\"string\">ChromeHTML</value></values>");
                // The first .. steps off the executable's file name, so stubs lies five folders
                // above the executable's own folder.
                string stubs = Path.GetFullPath(Path.Combine(Terminal.Exe, "../../../../../../stubs"));

                terminal.Run("/v", "", stubs);
                string[] opened = File.ReadAllLines(terminal.File("opened-pages.txt"));
                // Exactly one page must have been opened by the /v run, and its address must end
                // with App.b.
                Assert.Single(opened);
                Assert.EndsWith(App.b, opened[0]);
            }
        }
    }
}
