/*
 * Defines a 50-channel frequency profile from 902.75 to 927.75, spaced 0.5 apart. Plan A lists
 * indices 0 to 15 in an interleaved order, and plan B lists 28 to 43. GetFreqRangeOemData builds
 * the 151-slot address/value table in the same way as the CE profile: a fixed pair in slot 0, then
 * one three-address group per channel slot from 0xBC.
 */
using System;
using System.Collections.Generic;

namespace ObteVex.FreqRange
{
    public class FreqRangeFCC:FreqRangeBase
    {

       
        public FreqRangeFCC()
        {
            this.MaxFreqNum = 50;
            this.MaxParaNum = 50;
            this.MaxFreq = 927.75;
            this.MinFreq = 902.75;
            this.Dec = 0.5;
            this.Anum = 16;
            this.Bnum = 16;
            this.StrA = "00-04-08-12-01-05-09-13-02-06-10-14-03-07-11-15";
            this.StrB = "28-32-36-40-29-33-37-41-30-34-38-42-31-35-39-43";

            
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
                    // Example: 902.75 * 40 = 36110, so the middle value is 0x00F08D0E. Frequencies
                    // past the 50th are never written, and unused groups get the disabled pattern.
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
                // A null list or an unparsable frequency returns false. The arrays are left partly
                // filled.
                return false;
            }
        }
    }
}
