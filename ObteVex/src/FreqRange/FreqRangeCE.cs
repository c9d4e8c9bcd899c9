/*
 * Defines a four-channel frequency profile starting at 865.7 and spaced 0.6 apart up to 867.5.
 * Plan A and plan B both name channel indices 0 to 3. GetFreqRangeOemData builds the address/value
 * table for a chosen frequency list. Slot 0 holds a fixed pair, and slots 1 to 150 hold 50 groups
 * of three consecutive addresses running from 0xBC to 0x151.
 */
using System;
using System.Collections.Generic;

namespace ObteVex.FreqRange
{
    public class FreqRangeCE:FreqRangeBase
    {

       
        public FreqRangeCE()
        {
            this.MaxFreqNum = 4;
            this.MaxParaNum = 4;
            this.MaxFreq = 867.5;
            this.MinFreq = 865.7;
            this.Dec = 0.6;
            this.Anum = 4;
            this.Bnum = 4;
            this.StrA = "00-01-02-03";
            this.StrB = "00-01-02-03";

            
        }

        public override bool GetFreqRangeOemData(List<string> freq, out string[] oemaddr, out string[] oemdata) 
        {
            oemaddr = new string[151];
            oemdata = new string[151];


            oemaddr[0] = "0x000000B5";
            oemdata[0] = "0x00000FA1";
            try
            {

                //188->0xBC
                UInt32 addr = 188;
                for (int i = 0; i < 50; i++)
                {
                    oemaddr[(i * 3) + 1] = "0x" + (addr + i * 3).ToString("X8");
                    oemaddr[(i * 3) + 2] = "0x" + (addr + i * 3 + 1).ToString("X8");
                    oemaddr[(i * 3) + 3] = "0x" + (addr + i * 3 + 2).ToString("X8");
                    // A listed frequency is multiplied by 40 and truncated, then shown as four hex
                    // digits: 865.7 gives 34628, so the value is 0x00F08744. Groups past
                    // freq.Count get the disabled pattern, and list entries past the 50th are
                    // ignored.
                    if (i < freq.Count)
                    {
                        oemdata[(i * 3) + 1] = "0x00000003";

                        //0x00 + F0 0E6A
                        oemdata[(i * 3) + 2] = "0x00F0" + ((Int32)(double.Parse(freq[i]) * 40.0)).ToString("X4");

                        oemdata[(i * 3) + 3] = "0x14070000";                        
                    }
                    else
                    {
                        oemdata[(i * 3) + 1] = "0x00000001";
                        oemdata[(i * 3) + 2] = "0x00000000";
                        oemdata[(i * 3) + 3] = "0x00000000";
                    }
                }
                return true;

            }
            catch
            {
                // An unparsable frequency or a null list lands here. The out arrays are then
                // returned partly filled.
                return false;
            }
        }
    }
}
