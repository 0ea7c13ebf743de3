/*
 * Launches an external document server process for tests and manages its lifetime. The constructor
 * writes the data file with the chosen port substituted, starts the server through mono with the
 * data path, port and storage folder, and then waits for the server's first output line.
 * UseAsWorkingDirectory points the program's settings at this server, WaitUntil polls for
 * asynchronous results, and Dispose ends the process.
 */
using GARRETRA.Scanner.Utils.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GARRETRA.Scanner.Tests
{
    /// <summary>
    /// Runs the document system's stand-in (stubs/DocumentServer) on a free localhost port, with
    /// the given data file text ({PORT} stands for the port) and a storage folder under Root.
    /// </summary>
    public sealed class DocumentServer : IDisposable
    {
        private Process process;
        public int Port { get; private set; }
        public string Url { get { return "http://localhost:" + Port; } }
        public string Root { get; private set; }
        public string Storage { get { return Path.Combine(Root, "storage"); } }

        public DocumentServer(string Data)
        {
            Root = SplitTests.TempRoot();
            Port = FreePort();
            File.WriteAllText(Path.Combine(Root, "data.json"), Data.Replace("{PORT}", Port.ToString()));
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocumentServer.exe");
            process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2} \"{3}\"", exe, Path.Combine(Root, "data.json"), Port, Storage))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the server writes its first line, so callers don't send requests before
            // the server has produced any output.
            process.StandardOutput.ReadLine();
        }

        public static int FreePort()
        {
            // Port 0 makes the system choose an unused loopback port. The listener is stopped
            // again right away, so the port is only free, not reserved, when the server binds it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Makes Root the working directory, where the program keeps its settings, with one
        /// connection to Url (or none).
        /// </summary>
        public void UseAsWorkingDirectory(bool WithConnection, string Url)
        {
            Directory.SetCurrentDirectory(Root);
            List<ConnectionSettings.ConnectionItem> connections = new List<ConnectionSettings.ConnectionItem>();
            if (WithConnection)
            {
                connections.Add(new ConnectionSettings.ConnectionItem { Id = 1, BarcodeURL = Url, UploadURL = Url, LoginName = "scanner", Password = "titok" });
            }
            ConnectionSettings.SaveSettings(connections);
        }

        public static void WaitUntil(Func<bool> Condition)
        {
            // Polls every 100 ms while pumping Windows Forms messages, so events raised on the UI
            // thread can run. After 120 seconds it returns even if Condition is still false, so
            // callers must check Condition again themselves.
            DateTime end = DateTime.Now.AddSeconds(120);
            while (!Condition() && DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            // Kills the server without waiting for it to exit; Root and its files are left in
            // place.
            process.Kill();
        }
    }
}
