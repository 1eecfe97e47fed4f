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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Series {
        /// <remarks/>
        public BxfText SeriesName;
        
        /// <remarks/>
        public BxfText EpisodeName;
        /// <remarks/>
        public BxfText EpisodeCode;
        
        /// <remarks/>
        public SeriesSeason Season;
        
        /// <remarks/>
        public BxfPrivateInformation PrivateInformation;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public actionType action;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] error;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string errorDescription;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
    }
}
