using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;

namespace MelvoLin
{
    /// <summary>
    /// Self-hosts Service1 at the base address in App.config until the process is stopped.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            WebServiceHost host = Start();
            Console.WriteLine("MelvoLin listening at " + host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static WebServiceHost Start()
        {
            WebServiceHost host = new WebServiceHost(typeof(Service1), new Uri(ConfigurationManager.AppSettings["BaseAddress"]));
            // A new Service1 for each call, as .NET's host gives on this sessionless binding.
            host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.PerCall;
            host.Open();
            return host;
        }
    }
}
