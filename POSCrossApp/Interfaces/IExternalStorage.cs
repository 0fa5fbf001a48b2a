/*
 * Platform contract that asynchronously returns a path on external storage.
 */
using System.Threading.Tasks;

namespace POSCrossApp.Interfaces
{
    public interface IExternalStorage
    {
        Task<string> GetPath();
    }
}
