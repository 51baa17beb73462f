using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UltraWebNavigator.Tests
{
	/// <summary>
	/// Runs the test pages in Pages/ through ASP.NET itself, in an application domain of their own.
	/// </summary>
	public class PageHost : MarshalByRefObject
	{
		/// <summary>
		/// The tests run one at a time, as the assembly attribute above sets. They share this host,
		/// HttpRuntime and the open forms of Windows Forms.
		/// </summary>
		private static PageHost instance;

		/// <summary>
		/// The one host of the test site, made on first use.
		/// </summary>
		public static PageHost Site
		{
			get
			{
				// There is no locking. This works only because tests never run in parallel.
				if (instance == null)
				{
					string here = AppDomain.CurrentDomain.BaseDirectory;
					// A fresh folder for each run, so files that pages write never mix between
					// runs.
					string site = Path.Combine(Path.GetTempPath(), "uwn-site-" + Guid.NewGuid().ToString("N"));
					Directory.CreateDirectory(Path.Combine(site, "bin"));
					foreach (string page in Directory.GetFiles(Path.Combine(here, "Pages")))
					{
						File.Copy(page, Path.Combine(site, Path.GetFileName(page)));
					}
					// ASP.NET loads assemblies from bin, so every dll beside the tests is copied
					// there.
					foreach (string dll in Directory.GetFiles(here, "*.dll"))
					{
						File.Copy(dll, Path.Combine(site, "bin", Path.GetFileName(dll)));
					}
					// Creates a separate application domain rooted at site. Calls to the returned
					// proxy run inside it.
					instance = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", site);
				}
				return instance;
			}
		}

		/// <summary>
		/// A null lease keeps the remote object alive. Otherwise the proxy would stop working once
		/// its remoting lease ran out.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// GETs a page and returns its HTML.
		/// </summary>
		public string Get(string page, string query)
		{
			StringWriter writer = new StringWriter();
			HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, query, writer));
			return writer.ToString();
		}

		/// <summary>
		/// Reads a file that a page wrote into the test site.
		/// </summary>
		public string ReadFile(string name)
		{
			return File.ReadAllText(Path.Combine(HttpRuntime.AppDomainAppPath, name));
		}

		/// <summary>
		/// POSTs a url-encoded form body to a page and returns its HTML.
		/// </summary>
		public string Post(string page, string query, string body)
		{
			StringWriter writer = new StringWriter();
			HttpRuntime.ProcessRequest(new PostRequest(page, query, body, writer));
			return writer.ToString();
		}

		/// <summary>
		/// Posts a page back as its form does: the view state found in html, the event target and argument,
		/// and further fields given as name, value pairs.
		/// </summary>
		public string PostBack(string page, string query, string html, string target, string argument, params string[] fields)
		{
			StringBuilder body = new StringBuilder();
			// The view state is taken from the hidden field. It is empty when the HTML has none.
			body.Append("__VIEWSTATE=" + HttpUtility.UrlEncode(Regex.Match(html, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value));
			body.Append("&__EVENTTARGET=" + HttpUtility.UrlEncode(target) + "&__EVENTARGUMENT=" + HttpUtility.UrlEncode(argument));
			// fields are name, value pairs. An odd count runs past the end of the array.
			for (int i = 0; i < fields.Length; i += 2)
			{
				body.Append("&" + HttpUtility.UrlEncode(fields[i]) + "=" + HttpUtility.UrlEncode(fields[i + 1]));
			}
			return this.Post(page, query, body.ToString());
		}

		/// <summary>
		/// SimpleWorkerRequest only answers as a GET with no body. This subclass gives the verb,
		/// headers and body of a form POST.
		/// </summary>
		private class PostRequest : SimpleWorkerRequest
		{
			private byte[] body;

			public PostRequest(string page, string query, string body, TextWriter output) : base(page, query, output)
			{
				// UTF-8 bytes. The body is URL-encoded, so it is plain ASCII.
				this.body = Encoding.UTF8.GetBytes(body);
			}

			public override string GetHttpVerbName()
			{
				return "POST";
			}

			public override string GetKnownRequestHeader(int index)
			{
				// Without the form content type ASP.NET would not parse the body into form fields.
				if (index == HeaderContentType)
				{
					return "application/x-www-form-urlencoded";
				}
				if (index == HeaderContentLength)
				{
					return this.body.Length.ToString();
				}
				return base.GetKnownRequestHeader(index);
			}

			public override byte[] GetPreloadedEntityBody()
			{
				return this.body;
			}

			public override int GetPreloadedEntityBodyLength()
			{
				return this.body.Length;
			}

			public override int GetTotalEntityBodyLength()
			{
				return this.body.Length;
			}

			/// <summary>
			/// The whole body is given up front, so the runtime never asks for more.
			/// </summary>
			public override bool IsEntireEntityBodyIsPreloaded()
			{
				return true;
			}
		}
	}
}
