using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BXFSDK.BXF
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://smpte-ra.org/schemas/2021/2008/BXF")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://smpte-ra.org/schemas/2021/2008/BXF", IsNullable=false)]
	public class BxfMessage : System.ICloneable
    {
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("BxfData", typeof(BxfMessageBxfData))]
		[System.Xml.Serialization.XmlElementAttribute("BxfQuery", typeof(BxfMessageBxfQuery))]
		[System.Xml.Serialization.XmlElementAttribute("BxfQueryResponse", typeof(BxfMessageBxfQueryResponse))]
		public object Item;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
		public string id;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.DateTime dateTime;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public MessageType messageType;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string origin;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string originType;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string userName;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string destination;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
		public string destinationId;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string destinationType;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
		public string originId;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
		public string originMessageId;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string status;
		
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


		public override string ToString()
		{
			var retVal = "";
			try
			{
				var namespaces = new XmlSerializerNamespaces();
				namespaces.Add("pmcp", CBXF.XSD.PmcpNamespace);

				var xmlserializer = new XmlSerializer(this.GetType());
				var stringWriter = new StringWriter();
				xmlserializer.Serialize(stringWriter, this, namespaces);

				retVal = stringWriter.ToString();
			}
			catch (Exception ex)
			{
				retVal = string.Format("{0}: {1}", CBXF.ERRORS.BxfSerialize, ex.Message);
                ErrorLogger.Instance.Error(retVal);
			}
			return retVal;
		}
		public object Clone() { return (BxfMessage)MemberwiseClone(); }
	}
}
