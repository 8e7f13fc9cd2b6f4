/*
 * Holds control mapping settings for one database type as public fields that XmlMgr fills in.
 */
namespace DotNetCodeGenerator.RuntimeMgr
{
	/// <summary>
	/// set DBType and ControlType defaults.
	/// </summary>
	internal class ControlsDefaults
	{
		public string		DBType = "";
		public string		ControlType = "";
		public string		ControlPrefix = "";
		public string		LableType = "";
		public string		LablePrefix = "";
		public string		LabelTextTerminator = "";
		public bool			SmartLableTextDetection = true;
		public string		LableClass = "";
		public string		LookupControlType = "";
		public string		LookupControlPrefix = "";
		public bool			AutoDetectFromForignKey = true;
		/// <summary>
		/// Sets only DBType; every other field keeps its initial value until it is filled from the
		/// map file.
		/// </summary>
		public ControlsDefaults(string DBType)
		{
			this.DBType = DBType;
		}
		public ControlsDefaults()
		{
		}
	}
}
