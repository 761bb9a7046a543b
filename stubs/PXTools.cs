// Small replacement for PuntoExe's PXTools library: only what the template calls.
namespace PuntoExe.Patterns.PXTools.Helper
{
	using System.Xml;

	public class GlobalConfigGeneral
	{
		public static XmlDocument Config { get; private set; }

		public static void FromXml(XmlDocument document)
		{
			GlobalConfigGeneral.Config = document;
		}
	}
}
