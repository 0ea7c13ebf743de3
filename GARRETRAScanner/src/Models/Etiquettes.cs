/*
 * Plain record with an id, creator, message, required Date, sender and address, and no behaviour
 * of its own.
 */
using System;

namespace GARRETRA.Scanner.Models
{
    public class Etiquettes
    {
        public string id { get; set; }
        public string Creator { get; set; }
        public string Message { get; set; }
        public DateTime Date { get; set; }
        public string Sender { get; set; }
        public string Address { get; set; }
    }
}
