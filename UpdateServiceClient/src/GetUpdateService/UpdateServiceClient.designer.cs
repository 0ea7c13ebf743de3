using System.Diagnostics;

namespace UpdateService.Client.GetUpdateService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateServiceClient : System.ServiceModel.ClientBase<IUpdateService>, IUpdateService {
        
        public UpdateServiceClient() {
        }
        
        public UpdateServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public UpdateServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// A kliens élet állapotának a lekérdezése.
        /// </summary>
        /// <returns>
        /// true
        /// </returns>
        public bool Hello() {
            return base.Channel.Hello();
        }
        
        /// <summary>
        /// A kliens élet állapotának a lezárása.
        /// </summary>
        public void Bye() {
            base.Channel.Bye();
        }
        
        /// <summary>
        /// A megadott programhoz tartozó adatbázis, vágy alkalmazás szerver frissités lehetséges frissitéseinek verzió számainak lekérdezése.
        /// </summary>
        /// <param name="ProgramNev">
        /// Program neve
        /// </param>
        /// <param name="Verzio1">
        /// Verzió 1 -es száma
        /// </param>
        /// <param name="Verzio2">
        /// Verzió 2 -es száma
        /// </param>
        /// <param name="Verzio3">
        /// Verzió 3 -as száma
        /// </param>
        /// <param name="Verzio4">
        /// Verzió 4 -es száma
        /// </param>
        /// <returns>
        /// Frissítések listája
        /// </returns>
        public string[] FrissitesekLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4) {
            return base.Channel.FrissitesekLekerdezese(ProgramNev, Verzio1, Verzio2, Verzio3, Verzio4);
        }
        
        /// <summary>
        /// A megadott programhoz tartozó adatbázis, vágy alkalmazás szerver frissités lehetséges frissitéseinek azonositoinak lekérdezése.
        /// </summary>
        /// <param name="ProgramNev">
        /// Program neve
        /// </param>
        /// <param name="Verzio1">
        /// Verzió 1 -es száma
        /// </param>
        /// <param name="Verzio2">
        /// Verzió 2 -es száma
        /// </param>
        /// <param name="Verzio3">
        /// Verzió 3 -as száma
        /// </param>
        /// <param name="Verzio4">
        /// Verzió 4 -es száma
        /// </param>
        /// <returns>
        /// Frissítések azonositó listája
        /// </returns>
        public int[] FrissitesAzonositokLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4) {
            return base.Channel.FrissitesAzonositokLekerdezese(ProgramNev, Verzio1, Verzio2, Verzio3, Verzio4);
        }
        
        /// <summary>
        /// A megadott programhoz tartozó adatbázis, vágy alkalmazás szerver frissités lehetséges frissitéseinek számanak lekérdezése.
        /// </summary>
        /// <param name="ProgramNev">
        /// Program neve
        /// </param>
        /// <param name="Verzio1">
        /// Verzió 1 -es száma
        /// </param>
        /// <param name="Verzio2">
        /// Verzió 2 -es száma
        /// </param>
        /// <param name="Verzio3">
        /// Verzió 3 -as száma
        /// </param>
        /// <param name="Verzio4">
        /// Verzió 4 -es száma
        /// </param>
        /// <returns>
        /// Frissítések száma
        /// </returns>
        public int FrissitesekSzamanakLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4) {
            return base.Channel.FrissitesekSzamanakLekerdezese(ProgramNev, Verzio1, Verzio2, Verzio3, Verzio4);
        }
        
        /// <summary>
        /// A megadott frissités azonositója alapján a frissités verziójanak lekérdezése
        /// </summary>
        /// <param name="Id">
        /// A frissités azonositója
        /// </param>
        /// <returns>
        /// A frissitès verziója
        /// </returns>
        public string FrissitesVerzioLekerdezese(int Id) {
            return base.Channel.FrissitesVerzioLekerdezese(Id);
        }
        
        /// <summary>
        /// A megadott frissités azonositója alapján a frissitendö fájlok azonositójának lekérdezése
        /// </summary>
        /// <param name="Id">
        /// A frissités azonositója
        /// </param>
        /// <returns>
        /// A frissitendö file-ok azonositójának listája
        /// </returns>
        public int[] FrissitesitendoFajlokLekerdezese(int Id) {
            return base.Channel.FrissitesitendoFajlokLekerdezese(Id);
        }
        
        /// <summary>
        /// A megadott frissités azonositója alapján a frissités végén futtatando fájlok azonositójának lekérdezése
        /// </summary>
        /// <param name="Id">
        /// A frissités azonositója
        /// </param>
        /// <returns>
        /// A frissités végén futtatando futtatható file-ok azonositójának listája
        /// </returns>
        public int[] FuttatandoFajlokLekerdezese(int Id) {
            return base.Channel.FuttatandoFajlokLekerdezese(Id);
        }
        
        /// <summary>
        /// A megadott frissités azonositója alapján a frissitendö sql  fájlok azonositójának lekérdezése
        /// </summary>
        /// <param name="Id">
        /// A frissités azonositója
        /// </param>
        /// <returns>
        /// A sql file-ok azonositójának listája
        /// </returns>
        public int[] SqlFajlokLekerdezese(int Id) {
            return base.Channel.SqlFajlokLekerdezese(Id);
        }
        
        /// <summary>
        /// A megadott frissités azonositója alapján a frissitendö file-ok adatainak lekérdezése
        /// </summary>
        /// <param name="Id">
        /// A frissités azonositója
        /// </param>
        /// <returns>
        /// A frissitendö file-ok file név, verzió, méret és útvonal tömbje
        /// </returns>
        public string[] FajlAdatokLekerdezese(int Id) {
            return base.Channel.FajlAdatokLekerdezese(Id);
        }
        
        /// <summary>
        /// A megadott frissités azonositója alapján a frissitendö file-ok számosságának beolvasása
        /// </summary>
        /// <param name="Id">
        /// A frissités azonositója
        /// </param>
        /// <returns>
        /// A frissitendö file-ok száma
        /// </returns>
        public int FajlokSzamossaganakLekerdezese(int Id) {
            return base.Channel.FajlokSzamossaganakLekerdezese(Id);
        }
        
        /// <summary>
        /// A megadott frissités azonositója alapján az adatbázis típusanak lekérdezése
        /// </summary>
        /// <param name="Id">
        /// A frissités azonositója
        /// </param>
        /// <returns>
        /// A frissités adatbázis típusa ( 0 == nem adatbázis, 1 == Oracle 10, 2 == Oracle 11, 3 == MS Sql )
        /// </returns>
        public int FrissitesAdatbazisTipusLekerdezese(int Id) {
            return base.Channel.FrissitesAdatbazisTipusLekerdezese(Id);
        }
    }
}
