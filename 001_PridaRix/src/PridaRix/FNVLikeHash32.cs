/*
 * 32-bit FNV-1a hash of the first length bytes of a buffer, returned as int. ZensaDexData uses it
 * for the save file's crypto key (from the device id) and to log the hash of the saved data.
 */
namespace PridaRix
{
    public class FNVLikeHash32
    {
        const uint FNV_OFFSET_BASIS = 2166136261;
        const uint FNV_PRIME = 16777619;

        public static int ComputeHash(byte[] data, int length)
        {
            uint hash = FNV_OFFSET_BASIS;
            for (int i = 0; i < length; i++)
            {
                hash ^= data[i];
                hash *= FNV_PRIME;
            }
            return unchecked((int)hash);
        }
    }
}
