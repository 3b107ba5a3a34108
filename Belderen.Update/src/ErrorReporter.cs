using System.Configuration;
using Belderen.Update.UpdateWebService;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
namespace Belderen.Update
{
	/// <summary>
	/// Calls the web service to report an error.
	/// </summary>
	public class ErrorReporter
	{
		// exception is not be catched to get an information if webservice failed
		Service _webservice;

		/// <summary>
		///	Constructor.
		/// </summary>
		public ErrorReporter()
		{
			// Reads the endpoint and credentials from app.config once, so settings changed later
			// do not affect this instance.
			Init();
		}

		/// <summary>
		///  Gets the web service, opens the connection and send a report.
		/// </summary>
		public void SendReport(string user, string machinename, string ipAddress, string application, string version, string errormessage, string stacktrace)
		{
			// Any exception from the service call reaches the caller unhandled.
			_webservice.ReportError(user, machinename, ipAddress, application, version, errormessage, stacktrace);
		}

		private void Init()
		{
			// ServicePointManager is process-wide, so this callback applies to every HTTPS request
			// the application makes, not only to this service.
			ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptValidCertificateCallback);
			// parameter from app.config
			_webservice = new Service();
			_webservice.Url = ConfigurationManager.AppSettings.Get("UpdateWebServiceUrl");
			string user = ConfigurationManager.AppSettings.Get("UpdateWebServiceUser");
			string password = ConfigurationManager.AppSettings.Get("UpdateWebServicePassword");
			string domain = ConfigurationManager.AppSettings.Get("UpdateWebServiceDomain");
			// With no user configured, no credentials are assigned and the password and domain
			// settings are ignored.
			if (string.IsNullOrEmpty(user)) return;
			_webservice.Credentials = new NetworkCredential(user, password, domain);
		}

		// callback that accepts only certificates without policy errors
		private static bool AcceptValidCertificateCallback(object sender, X509Certificate cert,
			X509Chain chain, SslPolicyErrors errors)
		{
			// Any chain or name error rejects the connection.
			return errors == SslPolicyErrors.None;
		}
	}
}
