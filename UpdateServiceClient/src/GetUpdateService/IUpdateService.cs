namespace UpdateService.Client.GetUpdateService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GetUpdateService.IUpdateService")]
    public interface IUpdateService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/Hello", ReplyAction="http://tempuri.org/IUpdateService/HelloResponse")]
        bool Hello();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/Bye", ReplyAction="http://tempuri.org/IUpdateService/ByeResponse")]
        void Bye();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FrissitesekLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FrissitesekLekerdezeseResponse")]
        string[] FrissitesekLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FrissitesAzonositokLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FrissitesAzonositokLekerdezeseResponse")]
        int[] FrissitesAzonositokLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FrissitesekSzamanakLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FrissitesekSzamanakLekerdezeseResponse")]
        int FrissitesekSzamanakLekerdezese(string ProgramNev, int Verzio1, int Verzio2, int Verzio3, int Verzio4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FrissitesVerzioLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FrissitesVerzioLekerdezeseResponse")]
        string FrissitesVerzioLekerdezese(int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FrissitesitendoFajlokLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FrissitesitendoFajlokLekerdezeseResponse")]
        int[] FrissitesitendoFajlokLekerdezese(int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FuttatandoFajlokLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FuttatandoFajlokLekerdezeseResponse")]
        int[] FuttatandoFajlokLekerdezese(int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/SqlFajlokLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/SqlFajlokLekerdezeseResponse")]
        int[] SqlFajlokLekerdezese(int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FajlAdatokLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FajlAdatokLekerdezeseResponse")]
        string[] FajlAdatokLekerdezese(int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FajlokSzamossaganakLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FajlokSzamossaganakLekerdezeseResponse")]
        int FajlokSzamossaganakLekerdezese(int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/FrissitesAdatbazisTipusLekerdezese", ReplyAction="http://tempuri.org/IUpdateService/FrissitesAdatbazisTipusLekerdezeseResponse")]
        int FrissitesAdatbazisTipusLekerdezese(int Id);
    }
}
