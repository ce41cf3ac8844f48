using System;
using System.IO;
using AlmeVel.Converter;

namespace LcmToScm
{
    /// <summary>
    /// Converts an OBD-II .lcm log to a .scm scanner movie: LcmToScm.exe input.lcm output.scm
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: LcmToScm.exe input.lcm output.scm");
                return 1;
            }

            ILcmFileConverter converter = new LcmFileConverter();
            using (MemoryStream scm = converter.ConvertLcmFileToScmMemoryStream(args[0]))
            {
                File.WriteAllBytes(args[1], scm.ToArray());
                Console.WriteLine("Wrote " + scm.Length + " bytes to " + args[1]);
            }
            return 0;
        }
    }
}
