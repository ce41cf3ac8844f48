/*
 * One method turns the file at a path into a MemoryStream.
 */
using System;

namespace AlmeVel.Converter
{
    public interface ILcmFileConverter
    {
        System.IO.MemoryStream ConvertLcmFileToScmMemoryStream(string filePath);
    }
}
