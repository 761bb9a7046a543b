/*
 * Generates the Rules part of a procedure as XML text: a parm() rule whose input parameters come
 * from the instance's parent transaction keys, an optional definition id, two system attributes
 * and the definition's attributes. Inputs reach the template through a property table keyed
 * "Object", "Part", "Instance" and "Element", which the typed properties read and write by
 * casting. RenderCode needs Instance and Element set before it runs. It loads the instance and
 * settings, pushes the settings into the global configuration helpers, then writes the fragment.
 * The descriptive string properties are backed by static fields, so setting one on any instance
 * changes it for all.
 */
namespace Artech.TemplateEngine
{
	using System;
	using System.IO;
	using System.ComponentModel;
	using Artech.Architecture.Common.Services;
	using Artech.Architecture.Common.Collections;
	using Artech.Architecture.Common.Descriptors;
	using Artech.Architecture.Common.Objects;
	using Artech.Packages.Patterns.Objects;
	using Artech.Helper;

	[Serializable]
	public class ValuesAddAttributeValueProcedureRules : Template , ITemplateInterface , ITemplateInfoInterface , IMainTemplateInterface
	{
		/// <summary>
		/// Each instance starts with its own table holding the four property specs;
		/// CreateEmptyPropertiesTable replaces it with a fresh one.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();
		public ValuesAddAttributeValueProcedureRules()
		{
		}

#region Properties
		/// <summary>
		/// Always true, whatever the instance's state.
		/// </summary>
		public virtual bool  IsMainTemplate
		{
			get
			{
				return true;
			}
		}

		public virtual string DirectoryName
		{
			get
			{
				return ValuesAddAttributeValueProcedureRules.myDirectoryName;
			}
			set
			{
				ValuesAddAttributeValueProcedureRules.myDirectoryName = value;
			}
		}

		public virtual string LanguageString
		{
			get
			{
				return ValuesAddAttributeValueProcedureRules.myLanguageString;
			}
			set
			{
				ValuesAddAttributeValueProcedureRules.myLanguageString = value;
			}
		}

		public virtual string Description
		{
			get
			{
				return ValuesAddAttributeValueProcedureRules.myDescription;
			}
			set
			{
				ValuesAddAttributeValueProcedureRules.myDescription = value;
			}
		}

		public virtual string TargetLanguage
		{
			get
			{
				return ValuesAddAttributeValueProcedureRules.myTargetLanguage;
			}
			set
			{
				ValuesAddAttributeValueProcedureRules.myTargetLanguage = value;
			}
		}

#region Interface Properties
		/// <summary>
		/// Replacing the table changes what Object, Part, Instance and Element return, since each
		/// indexes into it.
		/// </summary>
		public virtual PropertyTable PropertiesObject
		{
			get
			{
				return this.m_Properties;
			}
			set
			{
				this.m_Properties = value;
			}
		}

		[Description("")]
		public virtual KBObject Object
		{
			get
			{
				// A stored value of another type makes this cast throw.
				return (KBObject) this.m_Properties["Object"];
			}
			set
			{
				this.m_Properties["Object"] = value;
			}
		}

		[Description("")]
		public virtual KBObjectPart Part
		{
			get
			{
				return (KBObjectPart) this.m_Properties["Part"];
			}
			set
			{
				this.m_Properties["Part"] = value;
			}
		}

		[Description("")]
		public virtual PatternInstance Instance
		{
			get
			{
				return (PatternInstance)this.m_Properties["Instance"];
			}
			set
			{
				this.m_Properties["Instance"] = value;
			}
		}

		[Description("")]
		public virtual PatternInstanceElement Element
		{
			get
			{
				return (PatternInstanceElement)this.m_Properties["Element"];
			}
			set
			{
				this.m_Properties["Element"] = value;
			}
		}
#endregion Interface Properties

#endregion Properties
		public virtual void  CreateEmptyPropertiesTable()
		{
			this.m_Properties = ValuesAddAttributeValueProcedureRules.CreatePropertiesTable();
		}

		public virtual void  RenderCode(TextWriter writer)
		{
			// Instance must already be set: a null Instance fails here and again on the next line
			// through Instance.Model.
			PuntoExe.Patterns.PXOAV.PXOAVInstance xInstance = PuntoExe.Patterns.PXOAV.PXOAVInstance.Load(this.Instance);
			PuntoExe.Patterns.PXOAV.PXOAVSettings xSettings = PuntoExe.Patterns.PXOAV.PXOAVSettings.Get(this.Instance.Model);
			// The OAV configuration is loaded here so that the Config.Suffix and
			// Config.SystemAttribute lookups below read these settings.
			PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.FromXml(xSettings);
			PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(xSettings.ToXmlDocument());
			
			System.Xml.XmlDocument xmPart = this.Instance.PatternPart.ToXmlDocument();
			// Element.InternalPath is used as an XPath into the pattern part's XML; if nothing
			// matches, the node handed to the parameters helper is null.
			System.Xml.XmlNode xmElement = xmPart.SelectSingleNode(this.Element.InternalPath);
			PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters xParms = new PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters(xInstance, xmElement);
			Artech.Genexus.Common.Objects.Transaction xTrn = xInstance.Values.ParentTransaction;
			string strAttributesPrefix = xInstance.Values.AttributesPrefix;
			// The names are chained: the WRI prefix is derived from the attributes prefix, and the
			// definition id parameter name from that WRI prefix.
			string strWRIAttributesPrefix = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("ValuesWRIAttributes", strAttributesPrefix);
			string strDefinitionIdParm = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("ValuesWRIId", strWRIAttributesPrefix);			
			
			// Output shape: Part element, Source element, CDATA holding parm(keys, optional
			// in:&id, in:&attribute id, in:&value code, then the definition attributes); CDATA
			// keeps the rule text from being parsed as XML.
			this.Write(writer, "<Part type=\"");
			this.Write(writer, Artech.Genexus.Common.PartType.Rules);
			this.Write(writer, "\">\r\n\t<Source><![CDATA[parm(");
			this.Write(writer, PuntoExe.Patterns.PXOAV.Helpers.GlobalOAV.ParmInTrnKeysAsVariables(xTrn));
			// The id parameter is written only when the parameters report a definition id, placed
			// between the key parameters and the system attributes.
			this.Write(writer, xParms.HasDefinitionId ? string.Concat(", in:&", strDefinitionIdParm) : "");
			this.Write(writer, ", in:&");
			this.Write(writer, PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.SystemAttribute("OAVAttributeId"));
			this.Write(writer, ", in:&");
			this.Write(writer, PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.SystemAttribute("OAVAttributeValueCode"));			
			// Written straight after the value-code parameter with no separator added here.
			this.Write(writer, PuntoExe.Patterns.PXOAV.Helpers.GlobalOAV.ParmInDefinitionAttributesAsVariables(xInstance.Definition));
			this.Write(writer, ");]]>\r\n\t</Source> \r\n</Part>\r\n\r\n");
		}

		/// <summary>
		/// Declares the four typed entries; these key strings must match the ones the getters and
		/// setters index with.
		/// </summary>
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable xProperties = new PropertyTable();
			PropertySpec xProp = null;

			xProp = new PropertySpec("Object", typeof(KBObject), "", "");
			xProperties.Properties.Add(xProp);
			xProp = new PropertySpec("Part", typeof(KBObjectPart), "", "");
			xProperties.Properties.Add(xProp);
			xProp = new PropertySpec("Instance", typeof(PatternInstance), "", "");
			xProperties.Properties.Add(xProp);
			xProp = new PropertySpec("Element", typeof(PatternInstanceElement), "", "");
			xProperties.Properties.Add(xProp);
			return xProperties;
		}

		/// <summary>
		/// Empty body, so calling it has no effect.
		/// </summary>
		public virtual void DisposeDomain()
		{
		}

		/// <summary>
		/// myDirectoryName is private, but the other three fields are public and can also be
		/// changed directly, bypassing the properties.
		/// </summary>
		private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XTilo\\DktCompiler\\PXOAV\\";
		public static string myLanguageString = "C#";
		public static string myDescription = "";
		public static string myTargetLanguage = "GX";
	}
}
