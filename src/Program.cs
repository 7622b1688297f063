/*
 * Reads the server IP and port from app settings, hosts the OWIN Startup pipeline at that HTTP
 * address, and keeps it serving until a key is pressed.
 */
using Microsoft.Owin.Hosting;
using GALROVO.Image.Api;
using System;
using System.Configuration;

namespace GALROVO.Image.SelfHostedApp
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            try
            {
                Console.Title = "GALROVO Image";
                // A missing key yields null here, so ToString throws and control jumps to the
                // catch block.
                string ServerIP = ConfigurationManager.AppSettings["ServerIP"].ToString();
                string ServerPort = ConfigurationManager.AppSettings["ServerPort"].ToString();
                string baseAddress = $"http://{ServerIP}:{ServerPort}/";

                // Start OWIN host.
                using (WebApp.Start<Startup>(url: baseAddress))
                {
                    Console.WriteLine($"GALROVO Image is up and running at {baseAddress}");
                    Console.WriteLine("Press enter to exit.");
                    // Any key press ends the wait, and leaving the using block then disposes the
                    // host, which stops it.
                    Console.ReadKey();
                    Console.WriteLine("Stopping");
                }
            }
            catch (Exception ex)
            {               
                Console.WriteLine(ex.Message);                
            }
            
        }
    }
}
