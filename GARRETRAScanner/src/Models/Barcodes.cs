/*
 * Plain record: string id, Creator, Message and Monogram, a required Date, and ArrivalDate and
 * DeadlineDate, which may be null.
 */
using System;

namespace GARRETRA.Scanner.Models
{
    public class Barcodes
    {
        public string id { get; set; }
        public string Creator { get; set; }
        public string Message { get; set; }
        public DateTime Date { get; set; }
        public string Monogram { get; set; }
        public DateTime? ArrivalDate { get; set; }
        public DateTime? DeadlineDate { get; set; }
    }
}
