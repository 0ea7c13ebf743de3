/*
 * Asks the update service for the update names it lists for a program name and its four-part
 * current version, and hands them to OnUpdateListGetFinished. Any failure, a rejected Hello
 * included, is passed to OnError instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace UpdateService.Client
{
    public sealed class Frissitesek
    {
        public delegate void UpdateListGetFinishedHandler(List<string> Result);
        public delegate void ErrorHandler(Exception e);

        public event UpdateListGetFinishedHandler OnUpdateListGetFinished;
        public event ErrorHandler OnError;
        private void FireOnError(Exception e) { if (OnError != null) OnError(e); }
        private void FireOnUpdateListGetFinished(List<String> Result) { if (OnUpdateListGetFinished != null) OnUpdateListGetFinished(Result); }

        public VerzioSzam AktualisVerzio { get; set; }
        public String ProgramNev { get; set; }


        /// <summary>
        /// The default has an empty program name and a new VerzioSzam.
        /// </summary>
        public Frissitesek() { AktualisVerzio = new VerzioSzam(); ProgramNev = ""; }
        public Frissitesek(string ProgramNev, VerzioSzam AktualisVerzio) 
        {
            this.AktualisVerzio = AktualisVerzio;
            this.ProgramNev = ProgramNev; 
        }

        /// <summary>
        /// The list event fires only after Close succeeds, so an exception from any step, even from
        /// a handler of that event, lands in the catch.
        /// </summary>
        public void FrissitesekLekerdezese()
        {
            List<String> frissitesekNevei = new List<String>();
            GetUpdateService.UpdateServiceClient UpdateClient = new UpdateService.Client.GetUpdateService.UpdateServiceClient();
            try
            {
                UpdateClient.Open();
                if (UpdateClient.Hello())
                {
                    foreach (String s in UpdateClient.FrissitesekLekerdezese(ProgramNev, AktualisVerzio.Verzio1, AktualisVerzio.Verzio2, AktualisVerzio.Verzio3, AktualisVerzio.Verzio4))
                    {
                        frissitesekNevei.Add(s);
                    }
                    UpdateClient.Bye();
                }
                else
                {
                    throw new Exception("A klienset a szolgáltatás nem autentikálta.");
                }
                UpdateClient.Close();
                FireOnUpdateListGetFinished(frissitesekNevei);
            }
            catch (Exception e)
            {
                // Abort releases the client whatever state the failure left it in, before OnError
                // is raised.
                UpdateClient.Abort();
                FireOnError(e);
            }
        }
    }
}
