/*
 * Fills a ControlsDefaults object from an XML map file. It takes the control type and prefix from
 * the Type node whose From attribute matches the DB type, then reads label settings and
 * lookup-control settings. For each node kind only the first matching node is used; when none
 * matches, those fields keep their current values.
 */
using System;
using System.Xml;
using System.Configuration;

namespace DotNetCodeGenerator.RuntimeMgr
{
	/// <summary>
	/// Manages all XML-Runtime Operations
	/// </summary>
	internal class XmlMgr
	{
		/// <summary>
		/// Returns Control properties From an XML file
		/// </summary>
		/// <param name="DBType">instance of ControlsDefault object contining DBType name</param>
		/// <returns>
		/// instance of ControlsDefault object contining values of ControlType returned.
		/// </returns>
		public static ControlsDefaults GetDBTypeControlProp(ControlsDefaults DBType)
		{
			// The file name comes from the DB_ControlType_Map app setting and is resolved relative
			// to the application's startup folder.
			string sPath = System.Windows.Forms.Application.StartupPath + "\\" + ConfigurationManager.AppSettings["DB_ControlType_Map"];
			XmlTextReader	xmlReader = new XmlTextReader(sPath);  
			// With a null resolver, external resources referenced by the document are not fetched
			// while it loads.
			xmlReader.XmlResolver = null;
			XmlDocument		xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlReader);
			xmlReader.Close();
			// For DBType "int" this selects //ControlsDefaults/Type[@From='int'].
			string	typeXPath = "//ControlsDefaults/Type[@From='" + DBType.DBType + "']";
			string	labelXPath = "//ControlsDefaults/Lable";
			string	lookupXPath = "//ControlsDefaults/lookup_control";
			if(xmlDoc !=null && DBType !=null)
			{
				XmlNodeList xnl = xmlDoc.SelectNodes(typeXPath);
				if(xnl != null)
				{
					if(xnl.Count > 0)
					{
						// If an expected attribute is absent, the indexer returns null and reading
						// Value throws.
						DBType.ControlType	= xnl[0].Attributes["To"].Value;
						DBType.ControlPrefix	= xnl[0].Attributes["Prefix"].Value;
					}
				}
				xnl = xmlDoc.SelectNodes(labelXPath);
				if(xnl != null)
				{
					if(xnl.Count > 0)
					{
						DBType.LableType						= xnl[0].Attributes["Type"].Value;
						DBType.LablePrefix						= xnl[0].Attributes["Prefix"].Value;
						DBType.LabelTextTerminator				= xnl[0].Attributes["LabelTextTerminator"].Value;
						// bool.Parse accepts only "true" or "false", ignoring case; any other text
						// throws a FormatException.
						DBType.SmartLableTextDetection			= bool.Parse(xnl[0].Attributes["SmartLableTextDetection"].Value);
						DBType.LableClass						= xnl[0].Attributes["CssClass"].Value;
					}
				}

				xnl = xmlDoc.SelectNodes(lookupXPath);
				if(xnl != null)
				{
					if(xnl.Count > 0)
					{
						DBType.LookupControlType				= xnl[0].Attributes["Type"].Value;
						DBType.LookupControlPrefix				= xnl[0].Attributes["Prefix"].Value;
						DBType.AutoDetectFromForignKey			= bool.Parse(xnl[0].Attributes["AutoDetectFromForignKey"].Value);
					}
				}
			}
			// Returns the same instance it was given, now updated, so the caller's object is
			// changed as well.
			return DBType;
		}
	}
}
