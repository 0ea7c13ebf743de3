/*
 * Holds a four-part version number, parsed from a dotted string, with unreadable or absent parts
 * left at zero.
 */
using System;

namespace UpdateService.Client
{
    /// <summary>
    /// A fájl verziójának négy száma, pl. "1.2.3.4"; a hiányzó részek 0-k.
    /// </summary>
    public sealed class VerzioSzam
    {
        public int Verzio1 { get; set; }
        public int Verzio2 { get; set; }
        public int Verzio3 { get; set; }
        public int Verzio4 { get; set; }

        public VerzioSzam() { }

        public VerzioSzam(string Verzio)
        {
            int[] szamok = new int[4];
            string[] reszek = (Verzio ?? "").Split('.');
            // For example, "2.x.7" gives 2, 0, 7, 0. Parts after the fourth are ignored, and a
            // null string gives all zeros.
            for (int i = 0; i < 4 && i < reszek.Length; i++)
                int.TryParse(reszek[i].Trim(), out szamok[i]);

            Verzio1 = szamok[0];
            Verzio2 = szamok[1];
            Verzio3 = szamok[2];
            Verzio4 = szamok[3];
        }
    }
}
