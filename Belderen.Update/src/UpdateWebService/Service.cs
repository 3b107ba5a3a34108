using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Belderen.Update.UpdateWebService
{
	/// <summary>
	/// SOAP 1.1 client of the update web service (namespace http://tempuri.org/), in the form
	/// wsdl.exe gives it. Url and Credentials are set by ErrorReporter from app.config.
	/// </summary>
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
	public class Service : SoapHttpClientProtocol
	{
		[SoapDocumentMethod("http://tempuri.org/ReportError", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void ReportError(string user, string machinename, string ipAddress, string application, string version, string errormessage, string stacktrace)
		{
			Invoke("ReportError", new object[] { user, machinename, ipAddress, application, version, errormessage, stacktrace });
		}
	}
}
