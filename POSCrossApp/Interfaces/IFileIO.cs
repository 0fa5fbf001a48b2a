/*
 * File contract: create a file stream, get the documents path, save pictures.
 */
using System.IO;

namespace POSCrossApp.Interfaces
{
    public interface IFileIO
    {
        Stream CreateFile(string path);
        string GetMyDocumentsPath();
        /// <summary>
        /// Pictures go to the "temp" location unless another is given.
        /// </summary>
        void SavePicture(string name, Stream data, string location = "temp");
    }
}
