/*
 * Server reply to the code lookup; UploadTask builds the file upload URL from all five values.
 */
namespace GARRETRA.Scanner.Models
{
    public class CodeResultDatas
    {
        public string ControllerName { get; set; }
        public string Id { get; set; }
        public string StorageServer { get; set; }
        public string Database { get; set; }
        public string Description { get; set; }
    }
}
