using System.Collections.Generic;
using System.Linq;

namespace POSCrossApp.Extensions
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Cuts the bytes into chunks of size bytes; the last chunk holds what is left.
        /// </summary>
        public static IEnumerable<byte[]> Split(this byte[] array, int size)
        {
            for (int i = 0; i < array.Length; i += size)
                yield return array.Skip(i).Take(size).ToArray();
        }
    }
}
