using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace jQueryDotNet.Tests
{
    /// <summary>
    /// Serves a folder of pages with ASP.NET in-process: the folder is copied to a new
    /// application root whose bin/ holds the built assemblies, and each request runs
    /// through HttpRuntime in that application's domain.
    /// </summary>
    public class AspNetHost : MarshalByRefObject
    {
        /// <summary>
        /// Lazy starts the Pages host once, on first use, and every test class shares it.
        /// </summary>
        static readonly Lazy<AspNetHost> pages = new Lazy<AspNetHost>(() => Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pages")));

        /// <summary>The host of the test pages under Pages/.</summary>
        public static AspNetHost Pages
        {
            get { return pages.Value; }
        }

        public static AspNetHost Start(string folder)
        {
            // A new GUID folder per Start means two hosts never share an application root.
            string root = Path.Combine(Path.GetTempPath(), "jQueryDotNet.Tests", Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(root, "bin");
            Directory.CreateDirectory(bin);
            // Only top-level files are copied, so subfolders of the page folder are not served.
            foreach (string file in Directory.GetFiles(folder))
                File.Copy(file, Path.Combine(root, Path.GetFileName(file)));
            // CreateApplicationHost needs this type's assembly in bin/, and the pages need the
            // library there too.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            // This returns a proxy to an instance living in the new application's domain, which is
            // why the class is a MarshalByRefObject.
            return (AspNetHost)ApplicationHost.CreateApplicationHost(typeof(AspNetHost), "/", root);
        }

        /// <summary>Answers a page or a URL as a page writes it (HTML-encoded, rooted), asked in the given Accept-Language.</summary>
        public string Get(string url, string language = null)
        {
            // URLs lifted from page output are HTML-encoded (&amp;), so they are decoded first.
            // The leading slash is dropped to keep the path relative to the root, and the string
            // splits only at the first '?'.
            string[] parts = HttpUtility.HtmlDecode(url).TrimStart('/').Split(new[] { '?' }, 2);
            StringWriter writer = new StringWriter();
            HttpRuntime.ProcessRequest(new Request(parts[0], parts.Length > 1 ? parts[1] : "", writer, language));
            return writer.ToString();
        }

        public override object InitializeLifetimeService()
        {
            // A null lease stops the remote host from expiring between tests in a long run.
            return null;
        }

        class Request : SimpleWorkerRequest
        {
            readonly string language;

            public Request(string page, string query, TextWriter output, string language) : base(page, query, output)
            {
                this.language = language;
            }

            public override string GetKnownRequestHeader(int index)
            {
                // A null language sends no Accept-Language header.
                return index == HeaderAcceptLanguage ? language : base.GetKnownRequestHeader(index);
            }
        }
    }
}
