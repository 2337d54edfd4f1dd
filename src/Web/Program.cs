using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace SLAppCommunication.Web
{
    /// <summary>
    /// Starts the web side: the host page at "/" and the static files of wwwroot, among them
    /// ClientBin/SLAppCommunication.xap.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Services.AddRazorPages();

            WebApplication app = builder.Build();
            app.UseStaticFiles();
            app.MapRazorPages();
            app.Run();
        }
    }
}
