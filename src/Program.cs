using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace Updater
{
    class Program
    {
        static void Main(string[] args)
        {
            Process[] process_arry = Process.GetProcessesByName("BeldeBex.v2.Win");

            foreach (Process pr in process_arry)
            {
                pr.Kill();
            }
           
            Console.WriteLine(@"
                     _   _            _    ___                     ___    ___    ___   
                    ( ) ( ) _        ( )_ |  _`\                  (  _`\ |  _`\ (  _`\ 
                    | | | |(_)   __  | ,_)| (_) )   _ _  _   _    | (_(_)| (_) )| |_) )
                    | | | || | /'__`\| |  | ,  /  /'_` )( ) ( )   |  _)_ | ,  / | ,__/'
                    | \_/ || |(  ___/| |_ | |\ \ ( (_| || (_) |   | (_( )| |\ \ | |    
                    `\___/'(_)`\____)`\__)(_) (_)`\__,_)`\___/'   (____/'(_) (_)(_)      
            ");
            Thread.Sleep(1000);
            string sUrl = args.Length > 0 ? args[0] : "https://files.example/app_v2/master/";
            Console.WriteLine("Bat dau thuc hien tai file tu: " + sUrl);
            Console.WriteLine("-------------------------------");
            string[] sFilenameArray = new string[]
            {
                "BeldeBex.v2.Win.exe.config",
                "MELNERAUtilities.dll",
                "BeldeBex.v2.Win.exe",
                
                "BeldeBex.Module.dll",
                "BeldeBex.v2.Module.Win.dll",
                "Model.xafml",
                "ModelAssembly.dll",
                "ModulesVersionInfo",
            };
            foreach(string sFilenameItem in sFilenameArray)
            {
                string sCurentPath = Environment.CurrentDirectory;
                string sAbsoluteFilename = sCurentPath + $"\\{sFilenameItem}";
                if (File.Exists(sAbsoluteFilename))
                {
                    File.Delete(sAbsoluteFilename);
                }
                string _URL = $"{sUrl}{sFilenameItem}";
                try
                {
                    Console.WriteLine("Bat dau tai file " + sFilenameItem);
                    var uri = new Uri(_URL);
                    WebClient myWebClient = new WebClient();
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    myWebClient.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/46.0.2490.33 Safari/537.36");
                    myWebClient.DownloadFile(uri, sCurentPath + $"\\{sFilenameItem}");
                    Console.WriteLine("Hoan thanh tai file: " + sFilenameItem);
                    Console.WriteLine("-------------------------------");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Phat sinh loi: " + ex);
                    Console.WriteLine(ex);
                    Console.ReadKey();
                }
            }
          
            
            Thread.Sleep(3000);
            Process.Start("BeldeBex.v2.Win.exe");
        }
    }
}
