/*
 * Runs the example program end to end. Run copies kb.xml from the test output folder to a temp
 * file with one text replacement and sends console output and errors into one writer. It then
 * calls Main with that file and a template name and returns the captured text. Each test checks
 * the rendered rules part or the error message.
 */
namespace PXOAVTests
{
	using System;
	using System.IO;
	using Xunit;

	public class TemplateTests
	{
		private static string Run(string strOld, string strNew, string strTemplate)
		{
			string strFile = Path.GetTempFileName();
			File.WriteAllText(strFile, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "kb.xml")).Replace(strOld, strNew));
			StringWriter xOut = new StringWriter();
			Console.SetOut(xOut);
			Console.SetError(xOut);
			PXOAVExample.Program.Main(new[] { strFile, strTemplate });
			File.Delete(strFile);
			return xOut.ToString();
		}

		[Fact]
		public void RendersRulesPartWithDefinitionIdAndAttributes()
		{
			string strOut = Run("<Attribute Name=\"ProductTypeId\" />", "<Attribute Name=\"ProductTypeId\" /><Attribute Name=\"ProductSize\" />", "ValuesAddAttributeValueProcedureRules");
			Assert.StartsWith("<Part type=\"9b0a32a3-de6d-4be1-a4dd-1b85d3741534\">", strOut);
			Assert.Contains("parm(in:&CompanyId, in:&ProductId, in:&ProductAttributeId, in:&OAVAttributeId, in:&OAVAttributeValueCode, in:&ProductTypeId, in:&ProductSize);", strOut);
		}

		[Fact]
		public void LeavesOutDefinitionIdWhenFalse()
		{
			string strOut = Run("DefinitionId=\"True\"", "DefinitionId=\"False\"", "ValuesAddAttributeValueProcedureRules");
			Assert.Contains("parm(in:&CompanyId, in:&ProductId, in:&OAVAttributeId, in:&OAVAttributeValueCode, in:&ProductTypeId);", strOut);
		}

		[Fact]
		public void ReportsUnknownTemplate()
		{
			// Replacing "<KB>" with itself leaves the file unchanged, so only the template name
			// differs.
			Assert.Equal("No template named Other" + Environment.NewLine, Run("<KB>", "<KB>", "Other"));
		}
	}
}
