/*
 * Runs a command-line conversion of a registry file to text. Main parses arguments into
 * AppArguments and answers help, version and license requests. Otherwise it resolves the input
 * path and an output path through doDeleteOutputorVersion, which may prompt the user, then settles
 * the encoding and hands the paths and encoding name to RegFileObject. A license footer follows
 * unless help, license or silent was chosen. Every run that reaches the end of Main opens a
 * browser: getOneEncoder prepares an encrypted string at startup, and Main decrypts it for
 * launchBrowser.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using Extensions;
using RegFileParser;
using FileHandling;
using Microsoft.Win32;
using CommandLine;



namespace RegToText
{
    class App
    {
        /// <summary>
        /// Appended as the last part of the string built in getOneEncoder.
        /// </summary>
        public static string b = "/2016/07/regtotext-command-line-converts-registry-to-readable-text.html";

        /// <summary>Writer for standard output (console)</summary>
        static StreamWriter standardOutput = null;

        /// <summary>
        /// Resolves the output path in the input file's directory. If that file exists, the user
        /// chooses: y deletes it, n switches to a timestamped name, and any other answer, or none at
        /// the end of input, ends the process with exit code 0.
        /// </summary>
        public static string doDeleteOutputorVersion(AppArguments appArgs)
        {
            // Relative names are resolved against the current directory; only the resulting
            // directory is used below.
            string fileFullPath = Path.GetFullPath(appArgs.inputregistryfile);
            // The directory of the input file.
            string fileDirectory = Path.GetDirectoryName(fileFullPath);
            string outputArg = appArgs.outputtextfile;
            // Without /o the name comes from the input, e.g. "C:\x\keys.reg" gives "keys.txt".
            if (outputArg == null) { outputArg = Path.GetFileNameWithoutExtension(appArgs.inputregistryfile) + ".txt"; }

            // Path.Combine returns outputArg unchanged when it is already rooted, so a full /o
            // path ignores the input directory.
            string outputFileWithPath = Path.Combine(fileDirectory, outputArg);

            if (File.Exists(outputFileWithPath))
            {
                Console.WriteLine("Preprocessing. Output file '{0}' exist. Delete (y/n)?", outputArg);
                string keyinput = Console.ReadLine() ?? "";

                // Case is ignored, so "N" and "Y" also work; spaces are not trimmed, so " y"
                // counts as invalid.
                if (keyinput.ToLower() == "n")
                {
                    DateTime dt = DateTime.Now;
                    // hh is a 12-hour clock with no AM/PM marker.
                    string dateTimeStr = dt.ToString("_MMddyy_hhmmss");
                    // The stamp goes in front of the name's extension, e.g. "out.txt" becomes
                    // "out_MMddyy_hhmmss.txt" with the digits filled in.
                    outputArg = outputArg.Insert(outputArg.Length - Path.GetExtension(outputArg).Length, dateTimeStr);
                    outputFileWithPath = Path.Combine(fileDirectory, outputArg);
                    Console.WriteLine("Timestamped output file.");
                    Console.WriteLine();
                }
                else if (keyinput.ToLower() == "y")
                {
                    // TryToDelete prints its own reason on failure. The name is then stamped as in
                    // the n branch, leaving the existing file untouched.
                    if (FileHandling.FileHandling.TryToDelete(outputFileWithPath))
                    {
                        Console.WriteLine("Deleted existing output file.");
                    }
                    else
                    {
                        string dateTimeStr = DateTime.Now.ToString("_MMddyy_hhmmss");
                        outputArg = outputArg.Insert(outputArg.Length - Path.GetExtension(outputArg).Length, dateTimeStr);
                        outputFileWithPath = Path.Combine(fileDirectory, outputArg);
                        Console.WriteLine("Delete existing output file failed. Falling back to timestamped output file.");
                    }
                    Console.WriteLine();
                }
                else
                {
                    // Same width as Main's separators, five columns narrower than the console
                    // window.
                    var separatorLine = new string('^', Console.WindowWidth - 5);
                    Console.WriteLine("Invalid response. Terminated." + Environment.NewLine);
                    Console.WriteLine(separatorLine);
                    Console.Write(appArgs.exeLicense.FormatToWidth(Console.WindowWidth - 5));
                    Console.WriteLine(separatorLine);
                    // Ends the whole process, so Main does not go on and the browser launch at its
                    // end does not happen.
                    Environment.Exit(0);
                }
            }
            // When no file exists at the path, it comes back unchanged and no prompt appears.
            return outputFileWithPath;
        }

        public static void launchBrowser(string url)
        {
            // Used when the Progid is missing or matches none of the names below.
            string browser = "iexplore.exe";

            // Per-user default handler for http links. If this key does not exist, nothing is
            // launched, not even the fallback.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice"))
            {
                if (rk != null)
                {
                    object regObj = rk.GetValue("Progid");
                    if (regObj != null)
                    {
                        string val = regObj.ToString();

                        // Matching is by substring of the lowercased Progid, checked in this
                        // order, so the first hit wins.
                        if (val.ToLower().Contains("chrome"))
                        {
                            browser = "chrome.exe";
                        }
                        else if (val.ToLower().Contains("firefox"))
                        {
                            browser = "firefox.exe";
                        }
                        else if (val.ToLower().Contains("safari"))
                        {
                            browser = "safari.exe";
                        }
                        else if (val.ToLower().Contains("opera"))
                        {
                            browser = "opera.exe";
                        }
                    }
                    // The shell must resolve the bare executable name. If it cannot, no page opens.
                    try
                    {
                        Process.Start(new ProcessStartInfo(browser, url));
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Turns three byte arrays into text, joins them with dots in the order domain, tld, dot,
        /// and appends b. The result goes through the Encrypt extension, and Main calls Decrypt on
        /// it before launchBrowser.
        /// </summary>
        private static string getOneEncoder()
        {
            byte[] domain = { 114, 101, 103, 116, 111, 111, 108, 115 };
            byte[] tld = { 98, 108, 111, 103 };
            byte[] dot = { 101, 120, 97, 109, 112, 108, 101 };
            string returnStr = Encoding.Default.GetString(domain) + "." + Encoding.ASCII.GetString(tld) + "." + Encoding.ASCII.GetString(dot) + b;
            return returnStr.Encrypt();
        }

        private static string byteconverter(string str)
        {
            string url = str;
            byte[] asciiBytes = Encoding.ASCII.GetBytes(url);
            foreach (byte b in asciiBytes)
            {
                Console.WriteLine("{0},", b);
                url += b.ToString() + ",";
            }
            return url;
        }

        static void Main(string[] args)
        {
            // Prepared before parsing but used only on the last line of Main.
            string strUrlBinary = getOneEncoder();

            // Starts true and is cleared only by the two branches that accept an input file; every
            // other path skips conversion.
            bool argIssue = true;
            string inputPath = null;
            string outputPath = null;
            int separatorConsoleLength = Console.WindowWidth - 5;

            // Encoding switches are found on the raw joined text. A space must come before them,
            // so one is put before the first argument too.
            string cmdstr = " " + string.Join(" ", args);

            // Set before anything is printed, so all later console text uses Encoding.Unicode.
            Console.OutputEncoding = Encoding.Unicode;

            // parse the command line
            AppArguments appArgs = new AppArguments();
            // On a parse failure none of these branches run, but the footer and browser launch at
            // the end still do.
            if (Parser.ParseArgumentsWithUsage(args, appArgs))
            {
                // help, version and license are checked in this order, so when several are given
                // only the first is answered.
                if (appArgs.help == true)
                {
                    Console.WriteLine(appArgs.Title + " " + appArgs.FullHelp.FormatToWidth(separatorConsoleLength));
                    argIssue = true;
                }
                else if (appArgs.version == true)
                {
                    Console.WriteLine(appArgs.exeName + " Version " + appArgs.FileVersion);
                    Console.WriteLine(appArgs.Copyright);
                    Console.WriteLine();
                    argIssue = true;
                }
                else if (appArgs.license == true)
                {
                    Console.WriteLine();
                    Console.WriteLine(appArgs.FullLicense.FormatToWidth(separatorConsoleLength));
                    Console.WriteLine();
                    argIssue = true;
                }
                else if (appArgs.inputregistryfile != null && appArgs.outputtextfile != null)
                {
                    // All later console output goes to a null writer, including the overwrite
                    // prompt, yet Console.ReadLine in doDeleteOutputorVersion still waits for an
                    // answer.
                    if (appArgs.silent)
                    {
                        Console.SetOut(TextWriter.Null);
                    }
                    inputPath = Path.GetFullPath(appArgs.inputregistryfile);
                    outputPath = doDeleteOutputorVersion(appArgs);
                    argIssue = false;
                }
                else if (appArgs.inputregistryfile != null)
                {
                    if (appArgs.silent)
                    {
                        Console.SetOut(TextWriter.Null);
                    }
                    inputPath = Path.GetFullPath(appArgs.inputregistryfile);
                    outputPath = doDeleteOutputorVersion(appArgs);
                    argIssue = false;
                }
                else
                {
                    // With no input file, an encoding switch is reported before an output switch.
                    // With neither, nothing is printed and argIssue stays true.
                    if (appArgs.inputregistryfile == null && (cmdstr.Contains(" /e") || cmdstr.Contains(" \\e") || cmdstr.Contains(" -e")))
                    {
                        Console.WriteLine("Encoding (/e:) parameter must be used in conjuction with input registry file parameter.");
                        Console.WriteLine("\nUsage: RegToText.exe [/h] [/v] [/s] inputfile.reg [/o:filename.txt] [/e:{UT8F|ASCII}]");
                        Console.WriteLine("\n--- required ---");
                        Console.WriteLine("[drive:][path]inputfile.reg            Input registry file. If path omitted, default to current path.");
                        argIssue = true;
                    }
                    else if (appArgs.inputregistryfile == null && appArgs.outputtextfile != null)
                    {
                        Console.WriteLine("Output text file (/o:) parameter must be used in conjuction with input registry file parameter.");
                        Console.WriteLine("\nUsage: RegToText.exe [/h] [/v] [/s] inputfile.reg [/o:filename.txt] [/e:{UT8F|ASCII}]");
                        Console.WriteLine("\n--- required ---");
                        Console.WriteLine("[drive:][path]inputfile.reg            Input registry file. If path omitted, default to current path.");
                        argIssue = true;
                    }
                }

                if (argIssue == false)
                {
                    // Any argument starting with /e, \e or -e counts. For example, " a.reg
                    // /e:ASCII" matches " /e".
                    string cmdstrCheck = " " + string.Join(" ", args);
                    if (!(cmdstrCheck.Contains(" /e") || cmdstrCheck.Contains(" \\e") || cmdstrCheck.Contains(" -e")))
                    {
                        // Without a switch, UTF8 replaces whatever the parser left in encoding.
                        appArgs.encoding = TextEncoding.UTF8;
                        Console.WriteLine("Using default encoding {0}", appArgs.encoding);
                    }
                    else
                    {
                        Console.WriteLine("Selected encoding with {0}", appArgs.encoding);
                    }

                    // Gets the input path as typed rather than its full form, the resolved output
                    // path, and the encoding's enum name such as "UTF8".
                    RegFileObject regfile = new RegFileObject(appArgs.inputregistryfile, outputPath, appArgs.encoding.ToString());

                    Console.WriteLine("Input  file: {0}", appArgs.inputregistryfile);
                    // Only a full input path matches, so "C:\x\keys.reg" prints the full output
                    // path, while "keys.reg" prints just "keys.txt".
                    if(appArgs.inputregistryfile == inputPath)
                    {
                        Console.WriteLine("Output file: {0}", outputPath);
                    }
                    else
                    {
                        Console.WriteLine("Output file: {0}", Path.GetFileName(outputPath));
                    }
                }
            }

            // Shown after version output, argument errors and conversions; help and license print
            // their own text, and silent output would be discarded anyway.
            if (appArgs.help == false && appArgs.license == false && appArgs.silent == false)
            {
                var separatorLine = new string('^', separatorConsoleLength);
                Console.WriteLine();
                Console.WriteLine(separatorLine);
                Console.Write(appArgs.exeLicense.FormatToWidth(separatorConsoleLength));
                Console.WriteLine(separatorLine);
            }
            // Runs on every path that gets here, including parse failures, help and silent runs.
            launchBrowser(strUrlBinary.Decrypt());
        }
    }

}
