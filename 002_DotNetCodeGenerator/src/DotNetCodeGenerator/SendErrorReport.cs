using System.Configuration;
using System.IO;
using System.Net.Mail;
using DotNetCodeGenerator.CodeGeneration;

namespace DotNetCodeGenerator
{
	/// <summary>
	/// Mails LogWriter's log to the address in App.config (SupportMail) through its SMTP host
	/// (SmtpHost).
	/// </summary>
	internal static class SendErrorReport
	{
		/// <summary>
		/// Sends the log when it holds something, then starts it anew. It runs on a thread of its
		/// own, so it swallows its failures.
		/// </summary>
		public static void SendReport()
		{
			try
			{
				if (!File.Exists(LogWriter.LogFilePath))
				{
					return;
				}

				string log = File.ReadAllText(LogWriter.LogFilePath);
				if (log.Trim() != "")
				{
					SendMail("", "DotNet Code Generator Error Report", log);
					File.Delete(LogWriter.LogFilePath);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// From is the sender's address, or the support address itself when blank.
		/// </summary>
		public static void SendMail(string from, string subject, string body)
		{
			string to = ConfigurationManager.AppSettings["SupportMail"];
			using (MailMessage message = new MailMessage(from != "" ? from : to, to, subject, body))
			{
				new SmtpClient(ConfigurationManager.AppSettings["SmtpHost"]).Send(message);
			}
		}
	}
}
