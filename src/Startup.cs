/*
 * Hosts ASP.NET Web API in the OWIN pipeline using a default HttpConfiguration.
 */
using Owin;
using System.Web.Http;

namespace GALROVO.Image.Api
{
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            app.UseWebApi(new HttpConfiguration());
        }
    }
}
