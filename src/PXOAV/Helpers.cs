/*
 * Builds the text pieces the templates use. GlobalOAVConfig keeps the PXOAV settings document in a
 * static Config and reads attributes of its Suffixes and SystemAttributes elements; FromXml must
 * run first, or Config stays null. DktOAVParameters reads a DefinitionId flag from an instance
 * element. GlobalOAV turns names into "in:&" parameter lists.
 */
namespace PuntoExe.Patterns.PXOAV.Helpers
{
	using System.Collections.Generic;
	using System.Xml;
	using Artech.Genexus.Common.Objects;

	public class GlobalOAVConfig
	{
		private XmlDocument m_Document;

		public static GlobalOAVConfig Config { get; private set; }

		public static void FromXml(PXOAVSettings settings)
		{
			GlobalOAVConfig.Config = new GlobalOAVConfig { m_Document = settings.ToXmlDocument() };
		}

		public string Suffix(string name, string prefix)
		{
			return prefix + this.Setting("Suffixes", name);
		}

		public string SystemAttribute(string name)
		{
			return this.Setting("SystemAttributes", name);
		}

		private string Setting(string group, string name)
		{
			return ((XmlElement)this.m_Document.SelectSingleNode("/Settings/" + group)).GetAttribute(name);
		}
	}

	public class DktOAVParameters
	{
		public DktOAVParameters(PXOAVInstance instance, XmlNode element)
		{
			// Only the exact text True sets the flag; "true" or a missing attribute gives false.
			this.HasDefinitionId = ((XmlElement)element).GetAttribute("DefinitionId") == "True";
		}

		public bool HasDefinitionId { get; private set; }
	}

	public static class GlobalOAV
	{
		public static string ParmInTrnKeysAsVariables(Transaction transaction)
		{
			return string.Join(", ", transaction.Keys.ConvertAll(strKey => "in:&" + strKey));
		}

		public static string ParmInDefinitionAttributesAsVariables(List<string> definition)
		{
			// Each name brings its own leading comma, so ["ProductTypeId", "ProductSize"] gives ",
			// in:&ProductTypeId, in:&ProductSize", ready to follow the key list.
			return string.Concat(definition.ConvertAll(strName => ", in:&" + strName));
		}
	}
}
