namespace GalriTo.Helper
{
    /// <summary>
    /// CRC-64 with the ECMA-182 polynomial, most significant bit first, continuing from a seed (0
    /// to start afresh).
    /// </summary>
    public static class Crc64Hasing
    {
        private const ulong Polynomial = 0x42F0E1EBA9EA3693;

        private static readonly ulong[] Table = BuildTable();

        public static ulong Compute(ulong seed, byte[] buffer)
        {
            ulong crc = seed;
            foreach (byte b in buffer)
            {
                crc = Table[(byte)(crc >> 56) ^ b] ^ (crc << 8);
            }
            return crc;
        }

        private static ulong[] BuildTable()
        {
            ulong[] table = new ulong[256];
            for (int i = 0; i < 256; i++)
            {
                ulong crc = (ulong)i << 56;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000000000000000) != 0 ? (crc << 1) ^ Polynomial : crc << 1;
                }
                table[i] = crc;
            }
            return table;
        }
    }
}
