namespace DortaTro.Interfaces.PeripheralManager
{
    /// <summary>
    /// One file to be reprogrammed into a peripheral: the version in the file and the version the
    /// peripheral runs now.
    /// </summary>
    public class PeripheralReprogrammingFile
    {
        public PeripheralReprogrammingFile(string name, string fileVersion, string runningVersion, int size)
        {
            this.Name = name;
            this.FileVersion = fileVersion;
            this.RunningVersion = runningVersion;
            this.Size = size;
        }

        public string Name { get; private set; }

        public string FileVersion { get; private set; }

        public string RunningVersion { get; private set; }

        public int Size { get; private set; }
    }
}
