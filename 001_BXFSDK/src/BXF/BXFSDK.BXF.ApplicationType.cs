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
    public class ApplicationType {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Name")]
        public TextType[] Name;
        
        /// <remarks/>
        public ApplicationInfoType ApplicationInfo;
        
        /// <remarks/>
        public IconType Icon;
        
        /// <remarks/>
        public PrefetchType Prefetch;
        
        /// <remarks/>
        public DiiLocationType DiiLocation;
        
        /// <remarks/>
        public AcapJAppType AcapJApp;
        
        /// <remarks/>
        public AcapJAppLocationType AcapJAppLocation;

        /// <remarks/>
        public AcapXAppType AcapXApp;

        /// <remarks/>
        public AcapXAppLocationType AcapXAppLocation;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AcapXAppBoundary")]
        public AcapXAppBoundaryType[] AcapXAppBoundary;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AitPrivateInformation")]
        public PrivateInformationType[] AitPrivateInformation;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AitDescriptor")]
        public DescriptorType[] AitDescriptor;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint organizationId;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort applicationId;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public controlCodeType controlCode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controlCodeSpecified;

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
