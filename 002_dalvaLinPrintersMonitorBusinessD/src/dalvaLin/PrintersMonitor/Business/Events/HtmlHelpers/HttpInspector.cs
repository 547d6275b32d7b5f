using System;
using System.Net;
using System.Net.Http;

namespace dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers
{
    /// <summary>
    /// Fetches one page of a printer's web site, with its login and cookies when given.
    /// </summary>
    public class HttpInspector
    {
        private readonly string _url;
        private readonly string _userName;
        private readonly string _password;

        public Cookie[] Cookies { get; set; }

        public HttpInspector(string url) : this(url, string.Empty, string.Empty)
        {
        }

        public HttpInspector(string url, string userName, string password)
        {
            _url = url;
            _userName = userName;
            _password = password;
            Cookies = new Cookie[0];
        }

        /// <summary>
        /// The page's text; a failed request or an error status throws.
        /// </summary>
        public string RequestHTML()
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer() };

            if (!string.IsNullOrEmpty(_userName))
            {
                handler.Credentials = new NetworkCredential(_userName, _password);
            }

            foreach (Cookie cookie in Cookies)
            {
                handler.CookieContainer.Add(new Uri(_url), cookie);
            }

            using var client = new HttpClient(handler);
            using HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Get, _url));
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }
    }
}
