/*
 * Plain holder for a login name and password, with no behaviour.
 */
namespace GARRETRA.Scanner.Models
{
    public class AuthDatas
    {
        public string Loginname { get; set; }
        public string Password { get; set; }
    }
}
