using System;
using System.Xml.Serialization;

namespace BXFSDK.BXF
{

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://smpte-ra.org/schemas/2021/2008/BXF")]
	public class Configuration
    {
		/// <remarks/>
		public BxfText Name;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("ConfigurationData")]
		public BxfText[] ConfigurationData;
		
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
