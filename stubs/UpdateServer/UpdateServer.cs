// A stand-in for the update service (IUpdateService and IFileDownloadService, the contracts the
// wizard declares), which can't be had here. It serves the updates kept in a folder and listens
// at the addresses of the wizard's app.config.
// Start: mono UpdateServer.exe <updates folder>
// Layout: <program name>/<four-part version>/files/<subfolder...>/<file>  copied into the program
// folder (or its subfolder); .../run/<file> run after the copy; .../sql/<file> SQL scripts;
// .../dbtype.txt (optional) the database server type of the update, 0 without it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using UpdateService.Client.FileStreamingService;
using UpdateService.Client.GetUpdateService;

namespace UpdateService.Server
{
    public class UpdateServer : IUpdateService, IFileDownloadService
    {
        private const int BUFFER_SIZE = 262144; // the wizard's 256 KB pieces
        private static string mappa;

        public static void Main(string[] args)
        {
            foreach (var h in Inditas(args[0]))
                Console.WriteLine("listening on " + h.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static ServiceHost[] Inditas(string Mappa)
        {
            mappa = Path.GetFullPath(Mappa);
            return new[] { Host(typeof(IUpdateService), new UpdateServiceClient().Endpoint), Host(typeof(IFileDownloadService), new FileDownloadServiceClient().Endpoint) };
        }

        private static ServiceHost Host(Type Szerzodes, ServiceEndpoint Vegpont)
        {
            var h = new ServiceHost(typeof(UpdateServer), Vegpont.Address.Uri);
            h.AddServiceEndpoint(Szerzodes, Vegpont.Binding, "");
            h.Open();
            return h;
        }

        // An update's id is its place among all update folders, a file's among all files.
        private static List<string> Frissitesek() => Directory.GetDirectories(mappa).SelectMany(Directory.GetDirectories).OrderBy(d => d, StringComparer.Ordinal).ToList();
        private static List<string> Fajlok() => Directory.GetFiles(mappa, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).ToList();

        private static IEnumerable<int> Ujabbak(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4)
        {
            var lista = Frissitesek();
            return Enumerable.Range(0, lista.Count)
                .Where(i => Path.GetFileName(Path.GetDirectoryName(lista[i])) == ProgramNev && new Version(Path.GetFileName(lista[i])) > new Version(Verzio1, Verzio2, Verzio3, Verzio4))
                .OrderBy(i => new Version(Path.GetFileName(lista[i])));
        }

        // The ids of the update's files of one kind (files, run or sql).
        private static int[] FajlAzonositok(int Id, string Fajta)
        {
            string alap = Path.Combine(Frissitesek()[Id], Fajta) + Path.DirectorySeparatorChar;
            var lista = Fajlok();
            return Enumerable.Range(0, lista.Count).Where(i => lista[i].StartsWith(alap, StringComparison.Ordinal)).ToArray();
        }

        public bool Hello() => true;
        public void Bye() { }
        public string[] FrissitesekLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4) => Ujabbak(ProgramNev, Verzio1, Verzio2, Verzio3, Verzio4).Select(i => "V" + FrissitesVerzioLekerdezese(i)).ToArray();
        public int[] FrissitesAzonositokLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4) => Ujabbak(ProgramNev, Verzio1, Verzio2, Verzio3, Verzio4).ToArray();
        public int FrissitesekSzamanakLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4) => Ujabbak(ProgramNev, Verzio1, Verzio2, Verzio3, Verzio4).Count();
        public string FrissitesVerzioLekerdezese(int Id) => Path.GetFileName(Frissitesek()[Id]);
        public int[] FrissitesitendoFajlokLekerdezese(int Id) => FajlAzonositok(Id, "files");
        public int[] FuttatandoFajlokLekerdezese(int Id) => FajlAzonositok(Id, "run");
        public int[] SqlFajlokLekerdezese(int Id) => FajlAzonositok(Id, "sql");
        public int FajlokSzamossaganakLekerdezese(int Id) => FajlAzonositok(Id, "files").Length + FajlAzonositok(Id, "run").Length + FajlAzonositok(Id, "sql").Length;

        public int FrissitesAdatbazisTipusLekerdezese(int Id)
        {
            string f = Path.Combine(Frissitesek()[Id], "dbtype.txt");
            return File.Exists(f) ? int.Parse(File.ReadAllText(f).Trim()) : 0;
        }

        // Name to download as (unique in the download folder), original name, subfolder, path here.
        public string[] FajlAdatokLekerdezese(int Id)
        {
            string f = Fajlok()[Id];
            // <program>/<version>/<kind>/<subfolder...>/<name>
            string[] r = f.Substring(mappa.Length).Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            return new[] { Id + "_" + r[r.Length - 1], r[r.Length - 1], string.Join("\\", r, 3, r.Length - 4), f };
        }

        public long FajlMeret(string Fajl) => new FileInfo(Fajl).Length;

        // An empty file is one empty piece, so the wizard still writes it.
        public int FajlDarabokSzama(string Fajl) => (int)(FajlMeret(Fajl) / BUFFER_SIZE) + 1;

        public byte[] FajlLetoltese(string Fajl, int CsomagSzam)
        {
            using (var s = File.OpenRead(Fajl))
            {
                s.Position = (long)CsomagSzam * BUFFER_SIZE;
                var b = new byte[Math.Min(BUFFER_SIZE, s.Length - s.Position)];
                s.Read(b, 0, b.Length);
                return b;
            }
        }
    }
}
