using System;
using System.Diagnostics;

namespace UpdateService.Client.FileStreamingService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FileStreamingService.IFileDownloadService")]
    public interface IFileDownloadService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileDownloadService/FajlLetoltese", ReplyAction="http://tempuri.org/IFileDownloadService/FajlLetolteseResponse")]
        byte[] FajlLetoltese(string Fajl, int CsomagSzam);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileDownloadService/FajlDarabokSzama", ReplyAction="http://tempuri.org/IFileDownloadService/FajlDarabokSzamaResponse")]
        int FajlDarabokSzama(string Fajl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileDownloadService/FajlMeret", ReplyAction="http://tempuri.org/IFileDownloadService/FajlMeretResponse")]
        long FajlMeret(string Fajl);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileDownloadServiceClient : System.ServiceModel.ClientBase<IFileDownloadService>, IFileDownloadService {
        
        public FileDownloadServiceClient() {
        }
        
        public FileDownloadServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FileDownloadServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileDownloadServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileDownloadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public byte[] FajlLetoltese(string Fajl, int CsomagSzam) {
            return base.Channel.FajlLetoltese(Fajl, CsomagSzam);
        }
        
        public int FajlDarabokSzama(string Fajl) {
            return base.Channel.FajlDarabokSzama(Fajl);
        }
        
        public long FajlMeret(string Fajl) {
            return base.Channel.FajlMeret(Fajl);
        }
    }
}
