// Plain stand-in for the GeneXus SDK (Artech.*), the host program: only what the template, the PXOAV classes and the example use.
namespace Artech.Helper
{
}

namespace Artech.Architecture.Common.Services
{
}

namespace Artech.Architecture.Common.Collections
{
}

namespace Artech.TemplateEngine
{
	using System.IO;
	using Artech.Architecture.Common.Descriptors;

	public class Template
	{
		protected void Write(TextWriter writer, object value)
		{
			writer.Write(value);
		}
	}

	public interface ITemplateInterface
	{
		PropertyTable PropertiesObject { get; set; }
		void RenderCode(TextWriter writer);
	}

	public interface ITemplateInfoInterface
	{
	}

	public interface IMainTemplateInterface
	{
	}
}

namespace Artech.Architecture.Common.Descriptors
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class PropertySpec
	{
		public PropertySpec(string name, Type type, string category, string description)
		{
		}
	}

	public class PropertyTable : Hashtable
	{
		public List<PropertySpec> Properties { get; } = new List<PropertySpec>();
	}
}

namespace Artech.Architecture.Common.Objects
{
	using System.Collections.Generic;
	using System.Xml;

	public class KBModel
	{
		public Dictionary<string, KBObject> Objects { get; } = new Dictionary<string, KBObject>();
		public Dictionary<string, XmlDocument> PatternSettings { get; } = new Dictionary<string, XmlDocument>();
	}

	public class KBObject
	{
		public KBModel Model { get; set; }
	}

	public class KBObjectPart
	{
		public string Xml { get; set; }

		public XmlDocument ToXmlDocument()
		{
			XmlDocument xDocument = new XmlDocument();
			xDocument.LoadXml(this.Xml);
			return xDocument;
		}
	}
}

namespace Artech.Packages.Patterns.Objects
{
	using Artech.Architecture.Common.Objects;

	public class PatternInstance : KBObject
	{
		public KBObjectPart PatternPart { get; set; }
	}

	public class PatternInstanceElement
	{
		public string InternalPath { get; set; }
	}
}

namespace Artech.Genexus.Common
{
	using System;

	public static class PartType
	{
		public static readonly Guid Rules = new Guid("9b0a32a3-de6d-4be1-a4dd-1b85d3741534");
	}
}

namespace Artech.Genexus.Common.Objects
{
	using System.Collections.Generic;
	using Artech.Architecture.Common.Objects;

	public class Transaction : KBObject
	{
		public List<string> Keys { get; set; }
	}
}
