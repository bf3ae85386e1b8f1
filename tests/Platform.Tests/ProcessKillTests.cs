using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Xunit;

namespace Platform.Tests
{
    public class ProcessKillTests
    {
        // ProcessKill, started as the README says, ends an installed application named in
        // SaSetup.xml (OsaAppPlatform) and every instance of the fixed KeyService. It runs in its own PID namespace,
        // so it cannot reach the processes of other programs on this machine.
        [Fact]
        public void ProcessKillEndsTheNamedProcesses()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pk" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "OsaAppPlatform", "KeyService" })
            {
                var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, name + ".exe") };
                var result = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                    "class P { static void Main() { System.Threading.Thread.Sleep(60000); } }");
                Assert.Empty(result.Errors);
            }
            string root = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            // A survivor is ended by TERM (143) after ten seconds; ProcessKill's kill gives 137.
            string script = "cd '" + dir + "' && mono OsaAppPlatform.exe & a=$!; cd '" + dir + "' && mono KeyService.exe & k=$!; " +
                "cd '" + dir + "' && mono KeyService.exe & l=$!; sleep 2; '" + root + "/run.sh' ProcessKill; " +
                "(sleep 10; kill $a $k $l) >/dev/null 2>&1 & wait $a; ra=$?; wait $k; rk=$?; wait $l; echo $ra $rk $?";
            var psi = new ProcessStartInfo("unshare", "-p -f --mount-proc sh -c \"" + script.Replace("\"", "\\\"") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            var watch = Stopwatch.StartNew();
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                Assert.True(output == "137 137 137", output + p.StandardError.ReadToEnd());
            }
            Assert.True(watch.Elapsed.TotalSeconds < 30);
            Directory.Delete(dir, true);
        }
    }
}
