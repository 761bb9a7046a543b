/*
 * Creates a template by exact name: only "ValuesAddAttributeValueProcedureRules" is recognized,
 * and any other name, null included, returns null.
 */
namespace Artech.TemplateEngine
{
	using System;
	using Artech.Architecture.Common.Descriptors;
	[Serializable]
	public class TemplatesClassesFactory
	{
		private TemplatesClassesFactory()
		{
		}

		public static Template GetTemplateInstance(string templateName)
		{
			if (templateName == "ValuesAddAttributeValueProcedureRules")
				return new ValuesAddAttributeValueProcedureRules();
			return null;
		}
	}
}
