/*
 * Reads a pattern instance's XML part into typed values. Load looks up the Values element's
 * ParentTransaction name in the model's objects and collects each Definition/Attribute name in
 * document order. PXOAVSettings wraps the settings document stored in the model under "PXOAV".
 */
namespace PuntoExe.Patterns.PXOAV
{
	using System.Collections.Generic;
	using System.Xml;
	using Artech.Architecture.Common.Objects;
	using Artech.Genexus.Common.Objects;
	using Artech.Packages.Patterns.Objects;

	public class PXOAVInstance
	{
		public PXOAVValues Values { get; private set; }
		public List<string> Definition { get; } = new List<string>();

		public static PXOAVInstance Load(PatternInstance instance)
		{
			XmlDocument xmPart = instance.PatternPart.ToXmlDocument();
			XmlElement xmValues = (XmlElement)xmPart.SelectSingleNode("/instance/Values");
			PXOAVInstance xInstance = new PXOAVInstance();
			// A ParentTransaction name missing from Objects throws KeyNotFoundException, and an
			// object there that is not a Transaction fails the cast.
			xInstance.Values = new PXOAVValues
			{
				ParentTransaction = (Transaction)instance.Model.Objects[xmValues.GetAttribute("ParentTransaction")],
				AttributesPrefix = xmValues.GetAttribute("AttributesPrefix")
			};
			foreach (XmlElement xmAttribute in xmPart.SelectNodes("/instance/Definition/Attribute"))
			{
				xInstance.Definition.Add(xmAttribute.GetAttribute("Name"));
			}
			return xInstance;
		}
	}

	public class PXOAVValues
	{
		public Transaction ParentTransaction { get; set; }
		public string AttributesPrefix { get; set; }
	}

	public class PXOAVSettings
	{
		private XmlDocument m_Document;

		public static PXOAVSettings Get(KBModel model)
		{
			// A model without a "PXOAV" entry throws KeyNotFoundException.
			return new PXOAVSettings { m_Document = model.PatternSettings["PXOAV"] };
		}

		public XmlDocument ToXmlDocument()
		{
			return this.m_Document;
		}
	}
}
