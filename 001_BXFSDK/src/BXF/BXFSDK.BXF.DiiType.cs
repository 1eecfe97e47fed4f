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
    public class DiiType {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Module")]
        public ModuleType[] Module;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("identification")]
        public ushort Identification;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort blockSize;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockSizeSpecified;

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
