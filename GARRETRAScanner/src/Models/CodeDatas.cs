/*
 * Request body that UploadTask posts to ask a server which target a scanned code belongs to.
 */
namespace GARRETRA.Scanner.Models
{
    public class CodeDatas
    {
        public string Loginname { get; set; }
        public string Code { get; set; }
    }
}
