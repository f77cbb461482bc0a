/*
 * Updates an installed app: it makes sure the app data folders exist and waits until no process
 * named MabelHUB is running. It then reads a newline-separated file list from the repository,
 * downloads each listed file into the app folder, starts the downloaded executable and exits.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;

using MabelMedia.SharpPlus.FileSystem;

namespace Update
{
    public static class GlobalVariables
    {
        public static WebClient FileDownloader = new WebClient();
        /// <summary>
        /// The environment variable overrides the default URL, which must end in "/" because file
        /// names are appended to it directly.
        /// </summary>
        public static readonly string RepoUrl = Environment.GetEnvironmentVariable("MABELHUB_REPO_URL") ?? "https://files.example/apphub/raw/main/";
        public static readonly string AppFolderBase = CrossPlatformFileSystem.GetPath(FolderName.Appdata, "Example Vendor") + "/";
        /// <summary>
        /// The trailing slashes let file names be joined to these folders by plain concatenation.
        /// </summary>
        public static readonly string AppFolderMain = AppFolderBase + "MabelHUB/";
    }
    
    public static class MainClass
    {
        public static void Main()
        {
            if (!Directory.Exists(GlobalVariables.AppFolderBase))
            {
                Directory.CreateDirectory(GlobalVariables.AppFolderBase);
            }

            if (!Directory.Exists(GlobalVariables.AppFolderMain))
            {
                Directory.CreateDirectory(GlobalVariables.AppFolderMain);
            }
            
            // Polls every millisecond, so downloads begin only once every process with that name
            // has exited.
            while (Process.GetProcessesByName("MabelHUB").Length > 0)
            {
                Thread.Sleep(1);
            }

            // The outer Trim drops the final newline, so no empty last entry appears. For example,
            // "a.dll\r\nb.exe\n" splits into "a.dll\r" and "b.exe".
            string[] fileNames = GlobalVariables.FileDownloader.DownloadString(GlobalVariables.RepoUrl + "Files.list").Trim().Split('\n');

            for (int i = 0; i < fileNames.Length; i++)
            {
                // This Trim strips the "\r" left behind by CRLF line endings.
                string fileName = fileNames[i].Trim();
                GlobalVariables.FileDownloader.DownloadFile(GlobalVariables.RepoUrl + fileName, GlobalVariables.AppFolderMain + fileName);
            }
            
            Process.Start(GlobalVariables.AppFolderMain + "MabelHUB.exe");
            Environment.Exit(0);
        }
    }
}
