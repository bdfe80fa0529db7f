using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace RegToText.Tests
{
    /// <summary>
    /// Runs the built RegToText.exe as a user does: under Mono in a 120-column pseudo-terminal,
    /// from a temporary working folder that is also HOME, so no registry key of the machine is seen.
    /// </summary>
    public sealed class Terminal : IDisposable
    {
        /// <summary>The working folder and HOME of every run.</summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "regtotext-" + Guid.NewGuid().ToString("N"));

        /// <summary>The built program, copied beside the tests.</summary>
        public static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegToText.exe");

        public Terminal()
        {
            Directory.CreateDirectory(Folder);
        }

        /// <summary>A path in the working folder.</summary>
        public string File(string name)
        {
            return Path.Combine(Folder, name);
        }

        /// <summary>
        /// Runs RegToText.exe with args, types typed at its prompt and returns what the terminal
        /// showed, its UTF-16 NULs removed. pathFirst is put before PATH.
        /// </summary>
        public string Run(string args, string typed = "", string pathFirst = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("script", "-qec \"stty cols 120; mono '" + Exe + "' " + args + "\" /dev/null")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.GetEncoding("iso-8859-1")
            };
            info.EnvironmentVariables["HOME"] = Folder;
            if (pathFirst != null)
            {
                info.EnvironmentVariables["PATH"] = pathFirst + ":" + info.EnvironmentVariables["PATH"];
            }
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Write(typed);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Replace("\0", "");
            }
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
