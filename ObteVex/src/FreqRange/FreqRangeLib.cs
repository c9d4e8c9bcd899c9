/*
 * Picks a frequency profile by area name and turns it into channel frequency lists and the OEM
 * table. The constructor asks FreqRangeFactory for the profile once. Each list method rebuilds its
 * result on every call from MinFreq, Dec, MaxFreqNum and MaxFreq. It takes channel i as MinFreq +
 * i*Dec and keeps only values from MinFreq to MaxFreq. The plan lists narrow that set to the
 * indices named in StrA or StrB.
 */
using System;
using System.Collections.Generic;

namespace ObteVex.FreqRange
{
    public class FreqRangeLib
    {
        private FreqRangeBase baseLib = null;

        public FreqRangeLib(string area) 
        {

            FreqRangeFactory factory = new FreqRangeFactory();

            // If the factory returns null for the area, the list methods return empty arrays and
            // GetFreqRangeOemData returns false.
            baseLib = factory.GetRFInstance(area);
        }

        /// <summary>
        /// 通过选择的工作频段范围，计算出要选择的计划A和计划B的输入集合 oemdata[151]
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        public bool GetFreqRangeOemData(List<string> freq, out string[] oemaddr, out string[] oemdata)
        {
            // Both outs are nulled first, so a missing profile returns false with null arrays
            // rather than unassigned ones.
            oemaddr = oemdata = null;
            if (baseLib == null)
                return false;
            return baseLib.GetFreqRangeOemData(freq, out oemaddr, out oemdata);
        }

        /// <summary>
        /// 获取全频点个数及数值
        /// </summary>
        /// <returns></returns>
        public double[] GetAllFreqList()
        {
            List<double> freqlist = new List<double>();
            if (baseLib != null) 
            {
                //当最高频率小于最低频率时则自动返回空值
                if (baseLib.MaxFreq >= baseLib.MinFreq) 
                {
                    //计算波道频率
                    double freq;
                    // Example with the FCC profile: i runs from 0 to 49, giving 902.75, 903.25 and
                    // so on up to 927.25, all below 927.75. A value equal to one already in the
                    // list is added only once.
                    for (int i = 0; i < baseLib.MaxFreqNum; i++)
                    {
                        freq = baseLib.MinFreq + i * baseLib.Dec;
                        if (freq >= baseLib.MinFreq && freq <= baseLib.MaxFreq) 
                        {
                            if (!freqlist.Contains(freq)) freqlist.Add(freq);
                        }
                    }
                }
            } 
            return freqlist.ToArray();
        }

        /// <summary>
        /// 计划A频率集合
        /// </summary>
        /// <returns></returns>
        public double[] GetPlanAFreqList()
        {
            List<double> freqlist = new List<double>();
            if (baseLib != null)
            {
                //计算可选择的计划
                List<int> planList = new List<int>();
                if (!string.IsNullOrEmpty(baseLib.StrA))
                {
                    // Each dash-separated token is parsed as an integer, so "08" becomes 8. A
                    // token that is not a number throws a FormatException to the caller. Repeated
                    // indices are kept once.
                    string[] strPlanA = baseLib.StrA.Split('-');
                    for (int i = 0; i < strPlanA.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(strPlanA[i]))
                        {
                            if (!planList.Contains(int.Parse(strPlanA[i]))) planList.Add(int.Parse(strPlanA[i]));
                        }
                    }
                }
                //当最高频率小于最低频率时则自动返回空值
                if (baseLib.MaxFreq >= baseLib.MinFreq)
                {
                    //筛选基本波道
                    for (int i = 0; i < baseLib.MaxFreqNum; i++)
                    {
                        // Results follow channel order, not token order. The FCC string
                        // "00-04-08-…" yields indices 0 to 15, so frequencies rise from 902.75 to
                        // 910.25. Indices at or above MaxFreqNum never match.
                        if (planList.Contains(i))
                        {
                            double freq = baseLib.MinFreq + i * baseLib.Dec;
                            if (freq >= baseLib.MinFreq && freq <= baseLib.MaxFreq)
                            {
                                if (!freqlist.Contains(freq)) freqlist.Add(freq);
                            }
                        }
                    }
                }
            }
            return freqlist.ToArray();
        }

        /// <summary>
        /// 计划B的频率组合
        /// </summary>
        /// <returns></returns>
        public double[] GetPlanBFreqList()
        {
            List<double> freqlist = new List<double>();
            if (baseLib != null)
            {
                //计算可选择的计划
                List<int> planList = new List<int>();
                if (!string.IsNullOrEmpty(baseLib.StrB))
                {
                    // Parsed the same way as StrA. For the FCC profile, indices 28 to 43 give
                    // 916.75 to 924.25.
                    string[] strPlanB = baseLib.StrB.Split('-');
                    for (int i = 0; i < strPlanB.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(strPlanB[i]))
                        {
                            if (!planList.Contains(int.Parse(strPlanB[i]))) planList.Add(int.Parse(strPlanB[i]));
                        }
                    }
                }
                //当最高频率小于最低频率时则自动返回空值
                if (baseLib.MaxFreq >= baseLib.MinFreq)
                {
                    //筛选基本波道
                    for (int i = 0; i < baseLib.MaxFreqNum; i++)
                    {
                        if (planList.Contains(i))
                        {
                            double freq = baseLib.MinFreq + i * baseLib.Dec;
                            if (freq >= baseLib.MinFreq && freq <= baseLib.MaxFreq)
                            {
                                if (!freqlist.Contains(freq)) freqlist.Add(freq);
                            }
                        }
                          
                    }
                }
            }
            return freqlist.ToArray();
        }
    }
}
