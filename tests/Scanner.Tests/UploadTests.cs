/*
 * Runs UploadTask against a local DocumentServer that knows one code, and checks where the file
 * ends up in four cases: an unknown code, no connections, a blocked archive folder and an
 * unreachable server. In each case the file is either archived, left in place or sent to storage.
 * Each test writes a file into the upload folder under the server root through Upload and then
 * waits for the task to settle.
 */
using GARRETRA.Scanner.Tasks;
using System;
using System.IO;
using Xunit;

namespace GARRETRA.Scanner.Tests
{
    public class UploadTests
    {
        /// <summary>
        /// Only the code AB12/345 is listed, so a file named ZZ9~1 finds no match.
        /// </summary>
        private const string Data = "{ 'Users': [], 'Codes': [ { 'Code': 'AB12/345', 'ControllerName': 'Iktato', 'Id': '17', 'StorageServer': 'http://localhost:{PORT}', 'Database': 'DB1', 'Description': 'Levél' } ] }";

        private static UploadTask Upload(DocumentServer Server, string Name)
        {
            string file = Path.Combine(Server.Root, "upload", Name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The content is just a PDF header.
            File.WriteAllText(file, "%PDF-1.4");
            UploadTask task = new UploadTask(file, Server.Root);
            task.Start();
            // Returns on either Error or an archived file, so a caller that needs both must wait
            // again.
            DocumentServer.WaitUntil(() => task.Status == UploadTaskStatuses.Error || File.Exists(task.ArchiveFilePath));
            return task;
        }

        [Fact]
        public void UnknownCodeEndsInErrorAndIsArchived()
        {
            using (DocumentServer server = new DocumentServer(Data))
            {
                server.UseAsWorkingDirectory(true, server.Url);
                UploadTask task = Upload(server, "ZZ9~1.pdf");
                // The task can report Error before its archive move ends, so this also waits for
                // the file.
                DocumentServer.WaitUntil(() => File.Exists(task.ArchiveFilePath));

                Assert.Equal(UploadTaskStatuses.Error, task.Status);
                Assert.True(File.Exists(task.ArchiveFilePath));
                // The storage folder never being created shows that nothing was stored.
                Assert.False(Directory.Exists(server.Storage));
            }
        }

        [Fact]
        public void WithoutConnectionsTheFileIsArchivedWithoutUpload()
        {
            using (DocumentServer server = new DocumentServer(Data))
            {
                // false is passed along with the real server address, and the file is expected to
                // be archived with no error and nothing stored.
                server.UseAsWorkingDirectory(false, server.Url);
                UploadTask task = Upload(server, "AB12~345.pdf");

                Assert.Null(task.Error);
                Assert.True(File.Exists(task.ArchiveFilePath));
                Assert.False(Directory.Exists(server.Storage));
            }
        }

        [Fact]
        public void FailedArchiveMoveEndsInErrorAndFreesTheUploadSlot()
        {
            using (DocumentServer server = new DocumentServer(Data))
            {
                server.UseAsWorkingDirectory(true, server.Url);
                string blocker = Path.Combine(server.Root, "uploaded");
                // A plain file named uploaded sits where the archive folder would be created, so
                // the move fails.
                File.WriteAllText(blocker, "");
                Assert.Equal(UploadTaskStatuses.Error, Upload(server, "AB12~345.pdf").Status);

                File.Delete(blocker);
                // A second upload of the same name succeeds once the blocker is gone, showing the
                // failed run did not keep that name busy.
                Assert.True(File.Exists(Upload(server, "AB12~345.pdf").ArchiveFilePath));
            }
        }

        [Fact]
        public void ServerDownEndsInErrorAndTheFileStays()
        {
            using (DocumentServer server = new DocumentServer(Data))
            {
                // The address uses a port from FreePort rather than the server's own, so the
                // upload can't connect; the file must stay in upload and no archive copy may
                // appear.
                server.UseAsWorkingDirectory(true, "http://localhost:" + DocumentServer.FreePort());
                UploadTask task = Upload(server, "AB12~345.pdf");

                Assert.Equal(UploadTaskStatuses.Error, task.Status);
                Assert.True(File.Exists(Path.Combine(server.Root, "upload", "AB12~345.pdf")));
                Assert.False(File.Exists(task.ArchiveFilePath));
            }
        }
    }
}
