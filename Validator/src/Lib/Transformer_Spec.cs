/*
 * Turns each spec of the current case into one XML file under the case's XML folder and checks it.
 * Transform first runs AssembleSpecFiles, which copies each spec's DTD and saves the spec images.
 * Then, for each spec whose XML is complete, it merges the abstract, specification, claims and
 * drawings XML through an XSL stylesheet. It validates the result against its DTD and rewrites it
 * as UTF-8 without a byte order mark. Progress and failures go out through the three events, and
 * the checks share state through a ref flag and the isDTDError field.
 */
using log4net;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using DalvaTec;
using DalvaTec.Service;
using DalvaTec.Validator;

namespace Validator.Lib
{
	public class Transformer_Spec : IDisposable
	{
		private static readonly ILog logger = LogManager.GetLogger("AppLogger");

		/// <summary>
		/// Case captured once in the constructor; every method reads its specs and its m_Path0 root
		/// folder.
		/// </summary>
		private Case045 m_Case;

		/// <summary>
		/// Set by onXMLValidError while ValidDTD reads a file; ValidDTD clears it first so each
		/// output file is judged only on its own errors.
		/// </summary>
		private bool isDTDError;

		public event ValidErrorEventHandler validError;

		public event ValidStartedEventHandler validStarted;

		public event ValidEndedEventHandler validEnded;

		public Transformer_Spec(ManagerTrans manager)
		{
			// Configures log4net from the application config on every construction, before any
			// logging below.
			log4net.Config.XmlConfigurator.Configure();
			// Later changes to manager.m_NowCase are not seen by this instance.
			m_Case = manager.m_NowCase;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				GC.Collect();
			}
		}

		public bool Transform()
		{
			logger.Info($"------進入 {"Transformer_Spec.Transform()"}");
			// Runs before the spec loop so the DTD copies and images exist; its failures are only
			// reported, and the transform still proceeds.
			AssembleSpecFiles();
			validStarted?.Invoke(this, new Args_ValidEvent(global::Validator.Properties.Resources.STEP_SPEC_TRANSFORM + global::Validator.Properties.Resources.STATUS_STARTED));
			try
			{
				foreach (Spec045 spec in m_Case.m_Specs)
				{
					if (spec.CheckAllXml())
					{
						string xslName = spec.m_XslName;
						string xslPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XSL\\" + xslName + ".xsl");
						string destXmlPath = Path.Combine(m_Case.m_Path0, "XML\\" + spec.m_SpecCode + ".xml");
						string abstractXml = spec.FindXmlViaAppCode(spec.m_SpecCode + "_ABSTRACT");
						string specXml = spec.FindXmlViaAppCode(spec.m_SpecCode + "_SPEC");
						string claimsXml = spec.FindXmlViaAppCode(spec.m_SpecCode + "_CLAIMS");
						string drawingsXml = spec.FindXmlViaAppCode(spec.m_SpecCode + "_DRAWINGS");
						// Unwraps tables embedded as CDATA text so the stylesheet receives <TABLE>
						// as real markup; the drawings XML is left as is.
						abstractXml = abstractXml.Replace("<table><![CDATA[<TABLE", "<table><TABLE");
						abstractXml = abstractXml.Replace("]]></table>", "</table>");
						specXml = specXml.Replace("<table><![CDATA[<TABLE", "<table><TABLE");
						specXml = specXml.Replace("]]></table>", "</table>");
						claimsXml = claimsXml.Replace("<table><![CDATA[<TABLE", "<table><TABLE");
						claimsXml = claimsXml.Replace("]]></table>", "</table>");
						bool validSpec = true;
						// drawingsXml is threaded through each file: every call may strip specName
						// elements from it and may clear validSpec.
						foreach (File045 file in spec.m_Files)
						{
							drawingsXml = getAllXml(spec, file, drawingsXml, ref validSpec);
						}
						if (!validSpec)
						{
							// Leaves without raising validEnded; the checks have already raised
							// their error events.
							return false;
						}
						XMLUtil.TransformWithParams(xslPath, xslName, destXmlPath, abstractXml, specXml, claimsXml, drawingsXml);
						// Loads and re-saves the transform output so it is written as UTF-8
						// without a byte order mark, since UTF8Encoding(false) omits it.
						XmlDocument xmlDocument = new XmlDocument();
						xmlDocument.Load(destXmlPath);
						using (StreamWriter writer = new StreamWriter(destXmlPath, false, new UTF8Encoding(false)))
						{
							xmlDocument.Save(writer);
						}
						xmlDocument = null;
						// A DTD failure is reported as an event but does not stop the loop or
						// change the return value.
						ValidDTD(destXmlPath);
						XmlDocument xmlDocument2 = new XmlDocument();
						xmlDocument2.Load(destXmlPath);
						string outerXml = xmlDocument2.OuterXml;
						// Turns escaped character references back into real ones, e.g. "&amp;#65;"
						// becomes "&#65;", which LoadXml then parses as the character "A".
						outerXml = outerXml.Replace("&amp;#", "&#");
						xmlDocument2.LoadXml(outerXml);
						using (StreamWriter writer2 = new StreamWriter(destXmlPath, false, new UTF8Encoding(false)))
						{
							xmlDocument2.Save(writer2);
						}
					}
					// Logged once per spec, inside the loop.
					logger.Info($"------完成 {"Transformer_Spec.Transform()"}");
				}
			}
			catch (Exception ex)
			{
				// Any exception from any spec ends the whole run here, returning false without
				// raising validEnded.
				validError?.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040141", global::Validator.Properties.Resources.STEP_SPEC_TRANSFORM + global::Validator.Properties.Resources.STATUS_FAILED + ex).getMsgText()));
				return false;
			}
			validEnded?.Invoke(this, new Args_ValidEvent(global::Validator.Properties.Resources.STEP_SPEC_TRANSFORM));
			return true;
		}

		private string getAllXml(Spec045 item, File045 file, string xml04, ref bool ValidSpec)
		{
			string result = xml04;
			string tagName = "";
			string innerXml = file.m_Doc.InnerXml;
			if (innerXml != "")
			{
				// Drops the last two characters of the tag code, then splits on '-'; e.g.
				// "drawing01" gives "drawing", which is then renamed "drawings".
				string tagCode = file.m_TagCode.Substring(0, file.m_TagCode.Length - 2);
				string[] specNames = tagCode.Split('-');
				if (tagCode == "drawing")
				{
					tagCode = "drawings";
				}
				// With m_DtdName "design-specification" and tag code "drawing01", this yields
				// "<design-specification-drawings>".
				tagName = CheckTagName(specNames, item, tagName, tagCode);
				// result replaces xml04 whether or not a specName was found, so earlier strips
				// carry forward to later files.
				result = validDrawing(innerXml, tagName, file, ref ValidSpec, xml04);
				// If no part matched, tagName stays empty and IndexOf returns 0, so neither branch
				// fires. A missing tag is an error only for spec code A0101; other codes only get
				// a warning.
				if (innerXml.IndexOf(tagName) == -1 && item.m_SpecCode == "A0101")
				{
					validError?.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040138", file.m_TwName_long, Path.GetFileName(file.m_FileSrcPath)).getMsgText()));
					ValidSpec = false;
				}
				else if (innerXml.IndexOf(tagName) == -1 && item.m_SpecCode != "A0101")
				{
					logger.Warn($"【{file.m_TwName_long}】{Path.GetFileName(file.m_FileSrcPath)}中XML有誤，請確認PDF檔是否正確\n請確認申請書與【{file.m_TwName_long}】{Path.GetFileName(file.m_FileSrcPath)}說明書之PDF內容【專利類別】是否正確。\n(例:【發明申請書】應對應【發明摘要】【發明說明書】【發明申請專利範圍】【發明圖式】)。");
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the opening tag "&lt;dtd-part&gt;" from the split tag code; when several parts
		/// match, the last one wins. For "drawing" the adjusted TagCode is used instead of the part
		/// itself.
		/// </summary>
		private string CheckTagName(string[] getSpecName, Spec045 item, string TagName, string TagCode)
		{
			string tagName = TagName;
			if (getSpecName.Length > 0)
			{
				foreach (string specName in getSpecName)
				{
					if (specName.Equals("abstract"))
					{
						tagName = "<" + item.m_DtdName + "-" + specName + ">";
					}
					else if (specName.Equals("description"))
					{
						tagName = "<" + item.m_DtdName + "-" + specName + ">";
					}
					else if (specName.Equals("claims"))
					{
						tagName = "<" + item.m_DtdName + "-" + specName + ">";
					}
					else if (specName.Equals("drawing"))
					{
						tagName = "<" + item.m_DtdName + "-" + TagCode + ">";
					}
				}
			}
			else
			{
				tagName = "<" + item.m_DtdName + "-" + TagCode + ">";
			}
			return tagName;
		}

		private string validDrawing(string Xml, string Tag, File045 file, ref bool ValidSpec, string xml04)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// A plain text search gates the parse, so only XML mentioning specName is loaded.
			if (Xml.IndexOf("specName") > -1)
			{
				xmlDocument.LoadXml(Xml);
				string specName = xmlDocument.SelectSingleNode("//specName").InnerText.ToString();
				// Only the design description and design drawings tags get a name check; other
				// tags just have specName stripped.
				if (Tag.Equals("<design-specification-description>"))
				{
					validDesignSpec(specName, file, ref ValidSpec);
				}
				else if (Tag.Equals("<design-specification-drawings>"))
				{
					validDesignDraw(specName, file, ref ValidSpec);
				}
				// Strips both specName markers from the drawings XML, not from Xml, before it
				// reaches the stylesheet.
				xml04 = xml04.Replace("<specName>衍生設計</specName>", "");
				xml04 = xml04.Replace("<specName>設計</specName>", "");
			}
			return xml04;
		}

		/// <summary>
		/// Maps the specName value to the expected long file name for a description; any other
		/// value checks nothing.
		/// </summary>
		private void validDesignSpec(string design, File045 file, ref bool ValidSpec)
		{
			string errorMsg = $"【{file.m_TwName_long}】{Path.GetFileName(file.m_FileSrcPath)}中XML有誤，請確認PDF檔是否正確\n請確認申請書與【{file.m_TwName_long}】{Path.GetFileName(file.m_FileSrcPath)}說明書之PDF內容【專利類別】是否正確。\n(例:【發明申請書】應對應【發明摘要】【發明說明書】【發明申請專利範圍】【發明圖式】)。";
			if (design.Equals("設計"))
			{
				ValidDesignName(file, errorMsg, ref ValidSpec, "設計說明書");
			}
			else if (design.Equals("衍生設計"))
			{
				ValidDesignName(file, errorMsg, ref ValidSpec, "衍生設計說明書");
			}
		}

		/// <summary>
		/// Same mapping as validDesignSpec, but to the expected names for drawings.
		/// </summary>
		private void validDesignDraw(string design, File045 file, ref bool ValidSpec)
		{
			string errorMsg = $"【{file.m_TwName_long}】{Path.GetFileName(file.m_FileSrcPath)}中XML有誤，請確認PDF檔是否正確\n請確認申請書與【{file.m_TwName_long}】{Path.GetFileName(file.m_FileSrcPath)}說明書之PDF內容【專利類別】是否正確。\n(例:【發明申請書】應對應【發明摘要】【發明說明書】【發明申請專利範圍】【發明圖式】)。";
			if (design.Equals("設計"))
			{
				ValidDesignName(file, errorMsg, ref ValidSpec, "設計圖式");
			}
			else if (design.Equals("衍生設計"))
			{
				ValidDesignName(file, errorMsg, ref ValidSpec, "衍生設計圖式");
			}
		}

		/// <summary>
		/// For A0101 a name mismatch is an error that clears ValidSpec. For any other app code the
		/// message is logged as a warning even when the name matches. A matching A0101 file passes
		/// with no message.
		/// </summary>
		private void ValidDesignName(File045 file, string ErrorMsg, ref bool ValidSpec, string SpecName)
		{
			if (!file.m_TwName_long.Equals(SpecName) && file.m_AppCode.IndexOf("A0101") > -1)
			{
				validError?.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040140", ErrorMsg).getMsgText()));
				ValidSpec = false;
			}
			else if (file.m_AppCode.IndexOf("A0101") < 0)
			{
				logger.Warn(ErrorMsg);
			}
		}

		private void ValidDTD(string destXMLPath)
		{
			logger.Info($"------進入 {"Transformer_spec.ValidDTD()"}");
			isDTDError = false;
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
			// Parses the DOCTYPE and validates against it; the resolver loads the external DTD
			// using the process's default credentials.
			xmlReaderSettings.DtdProcessing = DtdProcessing.Parse;
			XmlUrlResolver xmlUrlResolver = new XmlUrlResolver();
			xmlUrlResolver.Credentials = System.Net.CredentialCache.DefaultCredentials;
			xmlReaderSettings.XmlResolver = xmlUrlResolver;
			xmlReaderSettings.ValidationType = ValidationType.DTD;
			xmlReaderSettings.ValidationEventHandler += onXMLValidError;
			XmlReader xmlReader = XmlReader.Create(destXMLPath, xmlReaderSettings);
			// Validation happens as the reader advances, so the loop only drives it to the end.
			while (xmlReader.Read())
			{
			}
			xmlReader.Close();
			if (isDTDError)
			{
				// One event per file, however many validation errors were logged.
				validError?.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040137", Environment.NewLine).getMsgText()));
			}
		}

		private void onXMLValidError(object sender, ValidationEventArgs args)
		{
			// Every DTD error is logged; only the flag reaches ValidDTD.
			isDTDError = true;
			logger.Info($"------進入 {"onXMLValidError()"}，error={args.Message.ToString()}");
		}

		public void AssembleSpecFiles()
		{
			try
			{
				foreach (Spec045 spec in m_Case.m_Specs)
				{
					string dtdName = spec.m_DtdName;
					// CreateDirectory does nothing when the folder already exists.
					Directory.CreateDirectory(Path.Combine(m_Case.m_Path0, "XML\\DTD"));
					string srcPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DTD\\" + dtdName + ".dtd");
					string destPath = Path.Combine(m_Case.m_Path0, "XML\\DTD\\" + dtdName + ".dtd");
					// Replaces a DTD copied by an earlier run.
					File.Copy(srcPath, destPath, overwrite: true);
					// Raised once per spec, while validEnded below is raised once in total.
					validStarted?.Invoke(this, new Args_ValidEvent(global::Validator.Properties.Resources.STEP_SPEC_ASSEMBLE + global::Validator.Properties.Resources.STATUS_STARTED));
					string path = Path.Combine(m_Case.m_Path0, "XML\\IMG-2\\Draw");
					if (!Directory.Exists(path))
					{
						Directory.CreateDirectory(path);
					}
					// Each part that is present saves its images with its own prefix: 01_
					// abstract, 02_ specification, 03_ claims, 04_ drawings.
					if (spec.FindViaAppCode(spec.m_SpecCode + "_ABSTRACT") != null)
					{
						spec.FindViaAppCode(spec.m_SpecCode + "_ABSTRACT").SaveSpecImages("01_", m_Case.m_Path0);
					}
					if (spec.FindViaAppCode(spec.m_SpecCode + "_SPEC") != null)
					{
						spec.FindViaAppCode(spec.m_SpecCode + "_SPEC").SaveSpecImages("02_", m_Case.m_Path0);
					}
					if (spec.FindViaAppCode(spec.m_SpecCode + "_CLAIMS") != null)
					{
						spec.FindViaAppCode(spec.m_SpecCode + "_CLAIMS").SaveSpecImages("03_", m_Case.m_Path0);
					}
					if (spec.FindViaAppCode(spec.m_SpecCode + "_DRAWINGS") != null)
					{
						spec.FindViaAppCode(spec.m_SpecCode + "_DRAWINGS").SaveSpecImages("04_", m_Case.m_Path0);
					}
				}
			}
			catch (Exception ex)
			{
				// Both the error event and the log entry happen only when a handler is subscribed;
				// the loop stops at the first failing spec.
				if (validError != null)
				{
					validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040139", global::Validator.Properties.Resources.STEP_SPEC_ASSEMBLE + global::Validator.Properties.Resources.STATUS_FAILED + ex.Message).getMsgText()));
					logger.Error($"Transformer_Spec_Exception:{ex}");
				}
			}
			// Raised even after a failure.
			validEnded?.Invoke(this, new Args_ValidEvent(global::Validator.Properties.Resources.STEP_SPEC_ASSEMBLE));
		}
	}
}
