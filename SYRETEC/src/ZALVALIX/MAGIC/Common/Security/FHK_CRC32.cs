/*
 * Computes a CRC-32 with the reflected polynomial 0xEDB88320 one character at a time, using only
 * the low 8 bits of each char. The 256-entry lookup table is built on the first update. The caller
 * carries the running value and applies any starting value or final inversion.
 */
using System.Security.Cryptography;
 
namespace SYRETEC.ZALVALIX.MAGIC.Common.Security
{
	public class FHK_CRC32
	{
		public const ulong P_32 = 0xEDB88320;
		private bool crc_tab32_init = false;
		private ulong[] crc_tab32 = new ulong[256];
 
		public FHK_CRC32 ()
		{
		}
 
		public ulong update_crc_32(ulong crc, char c) {
			ulong tmp, long_c;
 
			long_c = 0x000000ff & (ulong) c;
 
			if (!crc_tab32_init)
				init_crc32_tab();
 
			tmp = crc ^ long_c;
			crc = (crc >> 8) ^ crc_tab32[ tmp & 0xff ];
 
			return crc;
		}
 
		private void init_crc32_tab() {
 
			ulong i, j;
			ulong crc;
 
			for (i=0; i<256; i++) {
				crc = i;
				for (j=8; j>0; j--) {
					if ((crc & 1) == 1)
						crc = (crc >> 1) ^ P_32;
					else
						crc >>= 1;
				}
				crc_tab32[i] = crc;
			}
 
			crc_tab32_init = true;
 
		}
	}
}
