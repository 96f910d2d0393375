using System;
using System.IO;


namespace DirectoriesAndFilesDemo
{
    class Program
    {
        static void Main(string[] args)
        {   
            // Only the top level of the drive is listed, not subfolders.
            DirectoryInfo[] directories = new DirectoryInfo(@"c:\").GetDirectories();

            foreach (DirectoryInfo directory in directories)
            {
                Console.WriteLine(directory.Name);                
            }

            // Gets the application's working directory.
            string applicationPath = Directory.GetCurrentDirectory();

            // Wraps the application's directory.          
            DirectoryInfo applicationDirectory = new DirectoryInfo(applicationPath);

            // Sets the backup folder.
            string backupDirectoryPath = applicationPath + "\\backup";
            DirectoryInfo backupDirectory = new DirectoryInfo(backupDirectoryPath);

            // Determines whether the backup folder exists. If it doesn't exist,
            // create it.
            if (!backupDirectory.Exists)
            {
                // The folder must exist before CopyTo, which does not create missing target
                // folders.
                backupDirectory.Create();
            }
                      
            // Gets the application files.           
            FileInfo[] files =  applicationDirectory.GetFiles();

            // Backup each file to the backup directory.
            foreach (FileInfo file in files)
            {
                // Passing true overwrites copies from earlier runs; without it a second run would
                // throw IOException on the first file that already exists.
                file.CopyTo(backupDirectory.FullName + "\\" + file.Name, true);                
            }

            Console.WriteLine("Backup complete");
            // Waits for Enter so the console window stays open to show the output.
            Console.ReadLine();
        }
                    
    }
}
