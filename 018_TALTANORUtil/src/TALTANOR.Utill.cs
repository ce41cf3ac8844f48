/*
 * Console utility that applies a market choice by copying that market's config file over the
 * application's config, then picking the market's device settings file. Main needs at least three
 * arguments: args[0] is the install path, args[1] the market and args[2] the device settings
 * directory. It runs CopyMarketConfig first and SelectDeviceSetting second, and errors are printed
 * rather than rethrown.
 */
namespace TALTANOR.Util
{
    using System;
    using System.IO;

    /// <summary>Class Program.</summary>
    internal class Program
    {
        /// <summary>Defines the entry point of the application.</summary>
        /// <param name="args">Arguments like Working Directory and market</param>
        private static void Main(string[] args)
        {
            if (args is null)
            {
                Console.WriteLine("Arguments are null");
                Console.ReadLine();
                return;
            }
            else if (args.Length <= 2)
            {
                // With one or two arguments the first is echoed before the missing-arguments
                // message, and the program waits for Enter so the console stays readable.
                if (args.Length > 0)
                {
                    Console.WriteLine($"Argument1 is {args[0]}");
                }

                Console.WriteLine("TALTANOR.Util - Missing arguments");
                Console.ReadLine();
                return;
            }
            else
            {
                // Each step catches its own exceptions, so device settings are still selected if
                // the config copy fails.
                CopyMarketConfig(args[0], args[1]);
                SelectDeviceSetting(args[2], args[1]);
            }
        }

        /// <summary>Selects the device setting.</summary>
        /// <param name="workingPath">The working path.</param>
        /// <param name="market">The market.</param>
        private static void SelectDeviceSetting(string workingPath, string market)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(workingPath);
                foreach (FileInfo file in dir.GetFiles("*_TALTANORDeviceSettings.dat"))
                {
                    // Read-only files cannot be deleted, so attributes are reset before
                    // File.Delete below.
                    File.SetAttributes(file.FullName, FileAttributes.Normal);
                    if (file.Name.Contains($@"{market}_TALTANORDeviceSettings.dat"))
                    {
                        Console.WriteLine("\n\r Copy " + file.FullName + " to " + Path.Combine(workingPath.Trim(), "TALTANORDeviceSettings.dat"));
                        // Overwrites an existing TALTANORDeviceSettings.dat so the selected market
                        // settings are applied on every run.
                        File.Copy(file.FullName, Path.Combine(workingPath.Trim(), "TALTANORDeviceSettings.dat"), true);
                    }

                    // Every matching file is removed, including the chosen one after its copy, so
                    // for market "DE" with DE_ and FR_ files only TALTANORDeviceSettings.dat
                    // remains.
                    File.Delete(file.FullName);
                }
            }
            catch (Exception ex)
            {
                // The first failure ends the loop, leaving later files untouched.
                Console.WriteLine("Unable to select Device Setting file" + ex.Message);
            }
        }

        /// <summary>Copies the market's config file over ShopStreamConnect.exe.config.</summary>
        /// <param name="path">The path.</param>
        /// <param name="market">The market.</param>
        private static void CopyMarketConfig(string path, string market)
        {
            string marketConfigName = market + ".config";
            // Plain concatenation means path must end with a backslash: "C:\App\" gives
            // "C:\App\config files\DE.config".
            string configFolder = path.Trim() + @"config files\";
            string installFolder = path.Trim();
            string marketConfigFile = configFolder + marketConfigName;
            string destFileName = installFolder + "ShopStreamConnect.exe.config";

            try
            {
                File.Copy(marketConfigFile, destFileName, true);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                Console.ReadLine();
            }

            // This message prints even when the copy above failed.
            Console.WriteLine($"Copying \n\r {marketConfigFile} \n\r to \n\r  Destination={destFileName}");
            Console.WriteLine("\n\r Please wait...");
        }
    }
}
