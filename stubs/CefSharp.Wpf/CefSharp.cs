// Stand-in for CefSharp.Wpf, the embedded Chromium: a renderer, not rebuilt. The browser control
// here shows nothing, loads no page and runs no script, so FrameLoadEnd never fires; it only holds
// what the view item and its request handler use, so that they build. The real browser runs only
// inside the Smart Client.
using System;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace CefSharp
{
	public interface IWebBrowser { }

	public interface IBrowser
	{
		IFrame MainFrame { get; }
	}

	public interface IFrame
	{
		bool IsMain { get; }
		void ExecuteJavaScriptAsync(string script);
		Task<string> GetSourceAsync();
		void LoadUrl(string url);
	}

	public class FrameLoadEndEventArgs : EventArgs
	{
		public string Url { get; set; }
		public IFrame Frame { get; set; }
		public IBrowser Browser { get; set; }
	}

	public class JavascriptResponse
	{
		public object Result { get; set; }
	}

	public interface IRequestHandler { }

	public interface ISslInfo { }

	public interface IRequestCallback
	{
		void Continue(bool allow);
	}

	public enum CefErrorCode { }
}

namespace CefSharp.Handler
{
	/// <summary>
	/// The browser asks its request handler what to do with each request; this base answers with
	/// the browser's defaults, and a plug-in overrides the questions it answers otherwise.
	/// </summary>
	public class RequestHandler : IRequestHandler
	{
		/// <summary>
		/// Called when a page's certificate is not trusted. Returning false cancels the request;
		/// returning true means the handler answers through callback.
		/// </summary>
		protected virtual bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
		{
			return false;
		}
	}
}

namespace CefSharp.Wpf
{
	public class ChromiumWebBrowser : Control, IWebBrowser
	{
		public IRequestHandler RequestHandler { get; set; }

		public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

		public bool CanExecuteJavascriptInMainFrame
		{
			get { return false; }
		}

		public void Load(string url) { }

		public Task<JavascriptResponse> EvaluateScriptAsync(string script)
		{
			return Task.FromResult(new JavascriptResponse());
		}
	}
}
