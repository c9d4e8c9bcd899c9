/*
 * Configures a frequency range of 920.125 to 924.875 in 0.25 steps. GetFreqRangeOemData turns a
 * list of frequency strings into register address and value pairs: one fixed RF mode entry, then
 * 50 frequency slots of three registers each, where the first slots take the caller's frequencies
 * and the rest are written as disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObteVex.FreqRange 
{
    public class FreqRangeCN1 : FreqRangeBase
    {
        public FreqRangeCN1()
            : base()
        {
            this.MaxFreqNum = 20;
            this.MaxParaNum = 20;
            this.MaxFreq = 924.875;
            this.MinFreq = 920.125;
            this.Dec = 0.25;
            this.Anum = 6;
            this.Bnum = 6;
            this.StrA = "00-02-04-01-03-05";
            this.StrB = "10-12-13-11-14-15";
        }

        public override bool GetFreqRangeOemData(List<string> freq,out string[] oemaddr, out string[] oemdata)
        {
            // 151 entries hold one RF mode entry plus 50 slots of three. The arrays are created
            // before the try, so on a false return the caller still gets them, partly filled.
            oemaddr = new string[151];
            oemdata = new string[151];

            //RF_MODE_TABLE
            oemaddr[0] = "0x000000B5";
            oemdata[0] = "0x00000FA1";

            //FREQUENCY_TABLE
            try
            {
                uint addr = 0xBC;
               

                for (int i = 0; i < 50; i++)
                {
                    oemaddr[i * 3 + 1] = "0x" + (addr + i * 3).ToString("X8");
                    oemaddr[i * 3 + 2] = "0x" + (addr + i * 3 + 1).ToString("X8");
                    oemaddr[i * 3 + 3] = "0x" + (addr + i * 3 + 2).ToString("X8");
                    // Frequencies past the 50th are ignored. A null list or a string that cannot
                    // be parsed throws, which ends in a false return.
                    if (i < freq.Count)
                    {
                        oemdata[i * 3 + 1] = "0x00000003";
                        // The frequency is multiplied by 40 and truncated into the low four hex
                        // digits. For example, "920.125" gives 36805, which is 0x8FC5, so the word
                        // is 0x00F08FC5.
                        oemdata[i * 3 + 2] = "0x00F0" + ((int)(double.Parse(freq[i]) * 8 * 5)).ToString("X4");
                        oemdata[i * 3 + 3] = "0x14070000";
                    }
                    else
                    {
                        oemdata[i * 3 + 1] = "0x00000001";
                        oemdata[i * 3 + 2] = "0x00000000";
                        oemdata[i * 3 + 3] = "0x00000000";
                    }

                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
