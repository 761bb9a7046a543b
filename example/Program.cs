// Does GeneXus's part: loads a KB file into a model and renders the named template to the console.
namespace PXOAVExample
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using Artech.Architecture.Common.Objects;
	using Artech.Genexus.Common.Objects;
	using Artech.Packages.Patterns.Objects;
	using Artech.TemplateEngine;

	public class Program
	{
		public static void Main(string[] args)
		{
			XmlDocument xmKB = new XmlDocument();
			xmKB.Load(args[0]);
			KBModel xModel = new KBModel();
			// Each /KB/Transaction element becomes a Transaction stored under its Name, and a
			// repeated Name overwrites the earlier one. Keys splits on single spaces, so
			// "CompanyId ProductId" gives two keys.
			foreach (XmlElement xmTrn in xmKB.SelectNodes("/KB/Transaction"))
			{
				xModel.Objects[xmTrn.GetAttribute("Name")] = new Transaction { Model = xModel, Keys = new List<string>(xmTrn.GetAttribute("Keys").Split(' ')) };
			}
			XmlDocument xmSettings = new XmlDocument();
			// Copying the element into its own document makes Settings the root, as the
			// "/Settings/" paths in GlobalOAVConfig expect; PXOAVSettings.Get reads it back under
			// "PXOAV".
			xmSettings.LoadXml(xmKB.SelectSingleNode("/KB/Settings").OuterXml);
			xModel.PatternSettings["PXOAV"] = xmSettings;
			// The part's root is the instance element, which matches the /instance paths that
			// PXOAVInstance.Load reads.
			PatternInstance xInstance = new PatternInstance { Model = xModel, PatternPart = new KBObjectPart { Xml = xmKB.SelectSingleNode("/KB/instance").OuterXml } };

			// An unknown name gives null. The message then goes to standard error and nothing is
			// rendered.
			ITemplateInterface xTemplate = TemplatesClassesFactory.GetTemplateInstance(args[1]) as ITemplateInterface;
			if (xTemplate == null)
			{
				Console.Error.WriteLine("No template named " + args[1]);
				return;
			}
			xTemplate.PropertiesObject["Instance"] = xInstance;
			xTemplate.PropertiesObject["Element"] = new PatternInstanceElement { InternalPath = "/instance/Values" };
			xTemplate.RenderCode(Console.Out);
		}
	}
}
