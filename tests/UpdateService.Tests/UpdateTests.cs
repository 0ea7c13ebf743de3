using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using UpdateService.Client;
using UpdateService.Server;
using Xunit;

namespace UpdateService.Tests
{
    // Each test gets a program folder and an updates folder served by the stand-in at the
    // addresses of the wizard's app.config.
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own GUID-named folder
        /// and its own hosts.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
        private readonly ServiceHost[] hosts;

        public UpdateTests()
        {
            Fajl("prog/Prog.exe", 100, 1);
            // 300000 bytes is 262144 plus 37856.
            Fajl("updates/Prog/1.0.0.2/files/Prog.exe", 300000, 2); // two 256 KB pieces
            Fajl("updates/Prog/1.0.0.2/files/sub/a.txt", 10, 3);
            Fajl("updates/Prog/1.0.0.2/sql/1.sql", 5, 4); // database type 0: downloaded, not run
            hosts = UpdateServer.Inditas(Path.Combine(dir, "updates"));
        }

        private void Fajl(string Nev, int Meret, byte Ertek)
        {
            string f = Path.Combine(dir, Nev);
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            var b = new byte[Meret];
            // Byte i holds Ertek + i cast to byte, so values wrap past 255; (…, 5, 4) writes 4, 5,
            // 6, 7, 8, and a different Ertek per file keeps the contents distinct.
            for (int i = 0; i < Meret; i++) b[i] = (byte)(Ertek + i);
            File.WriteAllBytes(f, b);
        }

        private byte[] Olvas(string Nev) => File.ReadAllBytes(Path.Combine(dir, Nev));

        public void Dispose()
        {
            foreach (var h in hosts) h.Close();
            Directory.Delete(dir, true);
        }

        // An error would stop in a message box, so the test has a time limit.
        [Fact(Timeout = 30000)]
        public async Task DownloadsAndInstallsAnUpdate()
        {
            var t = new FrissitesTelepites { ProgramNev = "Prog", AktualisVerzio = new VerzioSzam("1.0.0.1"), TeljesExeEleresiUt = Path.Combine(dir, "prog", "Prog.exe") };
            int fajlok = 0, letoltve = 0;
            bool kesz = false;
            t.OnFilesDownloadingStarted += n => fajlok = n;
            t.OnFileDownloadingFinished += (s, e) => letoltve++;
            t.OnFinished += (s, e) => kesz = true;
            byte[] regi = Olvas("prog/Prog.exe");
            // Run after the update, it writes more to its error stream than a pipe holds.
            Directory.CreateDirectory(Path.Combine(dir, "updates/Prog/1.0.0.2/run"));
            // The compiled program goes into the release's run folder and so becomes a fourth file
            // to download; if its error output were not read while it runs, it would block and the
            // test would reach its time limit.
            new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, "updates/Prog/1.0.0.2/run/zaj.exe") },
                "class Z { static void Main() { System.Console.Error.Write(new string('x', 200000)); } }");
            // The work runs on a worker inside an async test because xUnit applies Timeout only to
            // async tests.
            await Task.Run(() => { t.FrissitesekLetoltese(); t.FrissitesekTelepitese(); });

            string v = Path.Combine(dir, "prog", "updates", "V1.0.0.2");
            Assert.True(kesz);
            // The four files are Prog.exe, sub/a.txt, sql/1.sql and run/zaj.exe, and each raises
            // one finished event.
            Assert.Equal(new[] { 4, 4 }, new[] { fajlok, letoltve });
            Assert.Equal(4, Directory.GetFiles(v).Length);
            // The replaced Prog.exe is kept byte for byte under backup in the version folder.
            Assert.Equal(regi, File.ReadAllBytes(Path.Combine(v, "backup", "Prog.exe")));
            Assert.Equal(Olvas("updates/Prog/1.0.0.2/files/Prog.exe"), Olvas("prog/Prog.exe"));
            Assert.Equal(Olvas("updates/Prog/1.0.0.2/files/sub/a.txt"), Olvas("prog/sub/a.txt"));
        }

        [Fact(Timeout = 30000)]
        public async Task ListsARunningProgramThatTheUpdateReplaces()
        {
            // A one-byte file named sleep makes the update replace a program of that name, so a
            // running sleep process must be reported.
            Fajl("updates/Prog/1.0.0.2/files/sleep", 1, 5);
            var t = new FrissitesTelepites { ProgramNev = "Prog", AktualisVerzio = new VerzioSzam("1.0.0.1"), TeljesExeEleresiUt = Path.Combine(dir, "prog", "Prog.exe") };
            await Task.Run(() => t.FrissitesekLetoltese());

            using (Process sleep = Process.Start("sleep", "60"))
            {
                // While sleep runs it is the only name listed; once it has been killed and has
                // exited, the list is empty.
                Assert.Equal(new[] { "sleep" }, t.BezarandoFutoProgramok(new List<string>()));
                sleep.Kill();
                sleep.WaitForExit();
            }
            Assert.Empty(t.BezarandoFutoProgramok(new List<string>()));
        }

        [Fact]
        public void OffersNoUpdateForTheNewestVersion()
        {
            List<string> lista = null;
            var f = new Frissitesek("Prog", new VerzioSzam("1.0.0.2"));
            f.OnUpdateListGetFinished += l => lista = l;
            f.FrissitesekLekerdezese();
            Assert.Empty(lista);
        }

        [Fact]
        public void PathCheckRefusesANameThatClimbsOut()
        {
            // The method is private and static, so it is reached by reflection; Invoke wraps
            // whatever it throws in TargetInvocationException, which is why the message is read
            // from InnerException.
            var m = typeof(FrissitesTelepites).GetMethod("MappanBelulEllenorzese", BindingFlags.NonPublic | BindingFlags.Static);
            string alap = Path.Combine(dir, "updates");
            // alap + "\\..\\x" resolves to a sibling of the updates folder.
            var e = Assert.Throws<TargetInvocationException>(() => m.Invoke(null, new object[] { alap, alap + "\\..\\x" }));
            Assert.StartsWith("Az elérési út kívül esik", e.InnerException.Message);
            // A sibling folder whose name begins with the allowed one is outside too.
            Assert.Throws<TargetInvocationException>(() => m.Invoke(null, new object[] { alap, alap + "\\..\\updates2\\x" }));
        }

        [Fact]
        public void VerzioSzamReadsAFullAndAnEmptyVersion()
        {
            // The four dot-separated parts land in Verzio1 to Verzio4 in order.
            var v = new VerzioSzam("1.2.3.4");
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { v.Verzio1, v.Verzio2, v.Verzio3, v.Verzio4 });
            v = new VerzioSzam("");
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { v.Verzio1, v.Verzio2, v.Verzio3, v.Verzio4 });
        }
    }
}
