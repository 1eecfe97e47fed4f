using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace BXFSDK.BXF {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class AcapApplicationType {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Application")]
        public ApplicationType[] Application;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TransportProtocol")]
        public TransportProtocolType[] TransportProtocol;
        
        /// <remarks/>
        public DiiLocationType DiiLocation;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AitPrivateInformation")]
        public PrivateInformationType[] AitPrivateInformation;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AitDescriptor")]
        public DescriptorType[] AitDescriptor;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public applicationTypeType applicationType;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool testApplicationFlag;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool testApplicationFlagSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public actionType action;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] error;
    }
}
