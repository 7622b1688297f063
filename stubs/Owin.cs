// Stand-in for the OWIN packages.
using Owin;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace Owin
{
    public interface IAppBuilder
    {
        void UseWebApi(HttpConfiguration configuration);
    }
}

namespace Microsoft.Owin.Hosting
{
    public class WebApp : IAppBuilder
    {
        private HttpClient client;

        public void UseWebApi(HttpConfiguration configuration)
        {
            client = new HttpClient(new HttpServer(configuration));
        }

        public static IDisposable Start<TStartup>(string url)
        {
            var app = new WebApp();
            typeof(TStartup).GetMethod("Configuration").Invoke(Activator.CreateInstance<TStartup>(), new[] { app });
            var listener = new HttpListener { Prefixes = { url } };
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await listener.GetContextAsync();
                    // Only the method and URL are forwarded, so request headers and body are
                    // dropped, and reply headers are not copied back, unlike the real OWIN host.
                    var reply = await app.client.SendAsync(
                        new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url));
                    context.Response.StatusCode = (int)reply.StatusCode;
                    await reply.Content.CopyToAsync(context.Response.OutputStream);
                    context.Response.Close();
                }
            });
            return listener;
        }
    }
}
