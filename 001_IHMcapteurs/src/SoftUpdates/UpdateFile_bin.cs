/*
 * Splits a hex image into three outputs using one Hex2bin instance: a code buffer starting at
 * code_start1, a dictionary of data blocks, and an option-byte buffer, with pad passed to both
 * buffer conversions. The code call passes a fixed 0x400000 in the position where the option-byte
 * call passes its length. Each stage runs only if the previous one returned 0, and the instance is
 * disposed whether the stages succeed or fail.
 */
using System.Collections.Generic;
using Hex2bin_lib;

namespace IHM_capteurs.SoftUpdates
{
    static class UpdateFile_bin
    {
        // return false if erreur de convertion.
        public static bool Convert_Hex2Bin(byte[] trame, uint code_start1, uint data_start2, uint data_len2, uint option_byte_start3, uint option_byte_len3, byte pad, out byte[] buffCode, out Dictionary<uint, byte[]> dicData, out byte[] buffOption)
        {
            // Outputs start null, so on failure every stage that was not reached leaves its output
            // null.
            buffCode = buffOption = null;
            dicData = null;

            Hex2bin hex2bin = new Hex2bin();
            bool bOK = hex2bin.setInputDatas(trame);
            if (bOK)
            {
                bOK = 0 == hex2bin.do_Hex2bin(code_start1, 0x400000u, pad, out buffCode);
            }

            if (bOK)
            {
                bOK = 0 == hex2bin.do_Hex2data(data_start2, data_len2, out dicData);
            }

            if (bOK)
            {
                bOK = 0 == hex2bin.do_Hex2bin(option_byte_start3, option_byte_len3, pad, out buffOption);
            }

            hex2bin.dispose_Hex2bin();
            return bOK;
        }
    }
}
