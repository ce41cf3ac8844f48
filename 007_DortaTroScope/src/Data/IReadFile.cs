/*
 * Internal contract for reading a scope file: the read methods return void, and results are
 * exposed through the Header and ConfigurationSettings properties.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Data
{
    interface IReadFile
    {
        string Header { get; }
        ConfigurationSettings ConfigurationSettings { get; }

        void ReadConfigurationData(string filename);
        void ReadSingleFrameData(string filename);
        void ReadAllFramesData(string filename);
        string ReadHeader(string filename);
    }
}
