#pragma warning disable 1591

namespace nfp.nfp_ecf {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ArquivoCFSoap12", Namespace="https://www.nfp.sp.gov.br/ws")]
    public partial class ArquivoCF : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private Autenticacao autenticacaoValueField;
        
        /// <remarks/>
        public ArquivoCF() {
            this.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            this.Url = global::nfp.Properties.Settings.Default.nfp_nfp_ecf_ArquivoCF;
        }
        
        /// <remarks/>
        public Autenticacao AutenticacaoValue {
            get {
                return this.autenticacaoValueField;
            }
            set {
                this.autenticacaoValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AutenticacaoValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.nfp.sp.gov.br/ws/Enviar", RequestNamespace="https://www.nfp.sp.gov.br/ws", ResponseNamespace="https://www.nfp.sp.gov.br/ws", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Enviar(string NomeArquivo, string ConteudoArquivo, bool EnvioNormal, string Observacoes) {
            object[] results = this.Invoke("Enviar", new object[] {
                        NomeArquivo,
                        ConteudoArquivo,
                        EnvioNormal,
                        Observacoes});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AutenticacaoValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.nfp.sp.gov.br/ws/Retificar", RequestNamespace="https://www.nfp.sp.gov.br/ws", ResponseNamespace="https://www.nfp.sp.gov.br/ws", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Retificar(string NomeArquivo, string ConteudoArquivo, bool EnvioNormal, string Observacoes) {
            object[] results = this.Invoke("Retificar", new object[] {
                        NomeArquivo,
                        ConteudoArquivo,
                        EnvioNormal,
                        Observacoes});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AutenticacaoValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.nfp.sp.gov.br/ws/Consultar", RequestNamespace="https://www.nfp.sp.gov.br/ws", ResponseNamespace="https://www.nfp.sp.gov.br/ws", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Consultar(string Protocolo) {
            object[] results = this.Invoke("Consultar", new object[] {
                        Protocolo});
            return ((string)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.nfp.sp.gov.br/ws")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.nfp.sp.gov.br/ws", IsNullable=false)]
    public partial class Autenticacao : System.Web.Services.Protocols.SoapHeader {
        
        private string usuarioField;
        
        private string senhaField;
        
        private string cNPJField;
        
        private byte categoriaUsuarioField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Usuario {
            get {
                return this.usuarioField;
            }
            set {
                this.usuarioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Senha {
            get {
                return this.senhaField;
            }
            set {
                this.senhaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CNPJ {
            get {
                return this.cNPJField;
            }
            set {
                this.cNPJField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte CategoriaUsuario {
            get {
                return this.categoriaUsuarioField;
            }
            set {
                this.categoriaUsuarioField = value;
            }
        }
    }
}

#pragma warning restore 1591
