using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The caller's example (examples/ValidateKey) run as a user runs it, with a made-up key.
    /// </summary>
    public class ValidateKeyExampleTests
    {
        private static string FindExample()
        {
            string relative = Path.Combine("examples", "ValidateKey", "bin", "Debug", "net48", "ValidateKey.exe");
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, relative);
                if (File.Exists(candidate))
                    return candidate;
            }
            throw new FileNotFoundException("The example is not built.", relative);
        }

        private static int Run(string arguments, out string output)
        {
            string exe = FindExample();
            bool mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(start))
            {
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void MadeUpKeyIsReportedInvalid()
        {
            int exitCode = Run("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", out string output);

            Assert.Equal(1, exitCode);
            Assert.Contains("Status:  520 (invalid)", output);
            Assert.Contains("Message: The license key is invalid.", output);
        }
    }
}
