using CefSharp;
using CefSharp.Handler;

namespace SyvaLia.Client
{
	/// <summary>
	/// The switches serve their pages over https with their own certificates, which the browser
	/// does not trust. The request goes on anyway, so the page loads.
	/// </summary>
	public class SyvaLiaRequestHandler : RequestHandler
	{
		protected override bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
		{
			callback.Continue(true);
			return true;
		}
	}
}
