using System;
using System.Collections.Generic;
using System.Linq;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// epc获取
    /// </summary>
    public class Rfid_Packet_18K6C_Read : HostInterfaceRecvPacket
    {
        //ReadN
        //Header（16B）：Preamble（1B）：1；Tried Read Bytes（1B）：0；Write Bytes（2B）：0
        //Length（2B）：2；Offset（2B）：0；TagCont（2B）: 0; RF Antenna Port Number（1B）: 0；Protocol（1B）：2
        //Tag Data （不定）：Length（2B）；EPC（不定）；Tog Wd Ct（2B）；Tag Data（n个字）；Fail Word Ct（1B）；Ant ID（1B）
        //Frame Payload（8B）：MS Ctr（2B）；Sing Param（2B）；End Status（2B）

        #region 字段

        #region 数据分析结果用

        private string Data;
        private string Data_1;
        private string Data_2;

        #endregion

        private string _EPC;
        private int _iEPC_ByteLen;

        private string _ItemData;
        private int _iItemData_ByteLen;
        private int _iAllErrCode;   //0:成功  1：通信指令解析出错   2：标签故障  3：参数出错


        public string EPC
        {
            get { return _EPC; }
            set { _EPC = value; }
        }

        public string ItemData
        {
            get { return _ItemData; }
            set { _ItemData = value; }
        }

        private List<string> _cur_tagdataList = new List<string>();

        public List<string> cur_tagdataList
        {
            get { return _cur_tagdataList; }
            set { _cur_tagdataList = value; }
        }

        private List<AllItem> _Rfid_Packet_18K6C_Read_TagData_ItemData_RecvList = null;

        public List<AllItem> Rfid_Packet_18K6C_Read_TagData_ItemData_RecvList
        {
            get { return _Rfid_Packet_18K6C_Read_TagData_ItemData_RecvList; }
            set { _Rfid_Packet_18K6C_Read_TagData_ItemData_RecvList = value; }
        }

        private AntZeroParam _AntPowerZero = null;
        /// <summary>
        /// 用于只有天线0有数据
        /// 天线0的功率参数
        /// </summary>
        public AntZeroParam AntPowerZero
        {
            get { return _AntPowerZero; }
            set { _AntPowerZero = value; }
        }

        private Item_Data_NorMal _ItemData_NorMal = null;
        public Item_Data_NorMal ItemData_NorMal
        {
            get { return _ItemData_NorMal; }
            set { _ItemData_NorMal = value; }
        }

        private Item_Data_NorMal _ItemData_NorMal_MT = null;
        public Item_Data_NorMal ItemData_NorMal_MT
        {
            get { return _ItemData_NorMal_MT; }
            set { _ItemData_NorMal_MT = value; }
        }

        private T_EPC_Format _EPCFormat;
        public T_EPC_Format EPCFormat
        {
            get { return _EPCFormat; }
            set { _EPCFormat = value; }
        }

        private T_EPC_Format _EPCFormat_Reserved;
        public T_EPC_Format EPCFormat_Reserved
        {
            get { return _EPCFormat_Reserved; }
            set { _EPCFormat_Reserved = value; }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_18K6C_Read()
        { }

        /// <summary>
        /// Returns len bytes from pos in reverse order as hex, e.g. {0x12, 0x34} with pos 0 and len
        /// 2 gives "3412". pos + len must not exceed the array length.
        /// </summary>
        public string GroupByte(byte[] by, int pos, int len)
        {
            Stack<string> stack_ = new Stack<string>();
            string data_3 = "";
            for (int i = pos; i < (len + pos); i++)
            {
                stack_.Push(by[i].ToString("X2"));
            }
            foreach (string res in stack_)
            {
                data_3 = data_3 + res;
            }

            return data_3;

        }
        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {
            // The frame needs at least a 16-byte head block and a 16-byte tail block.
            if (vData.Length < 32)
                return false;
            if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 ||
                vData[4] != 0x02 || vData[5] != 0x00 || vData[6] != 0x00 || vData[7] != 0x00)
                return false; //回显

            int tempBeginIndex = 16;
            int tempEndIndex = vData.Length - 16;
            // The tail block's byte 2 must be 0x00 here, whereas the write reply expects 0x01.
            if (vData[tempEndIndex] != 0x01 || vData[tempEndIndex + 2] != 0x00 || vData[tempEndIndex + 3] != 0x00 ||
                vData[tempEndIndex + 4] != 0x02 || vData[tempEndIndex + 5] != 0x00 || vData[tempEndIndex + 6] != 0x00 ||
                vData[tempEndIndex + 7] != 0x00)
                return false; //写工作寄存器
            // The body between the two blocks is vData.Length - 32 bytes, taken from offset 16.
            byte[] vDataInventory = new byte[vData.Length - 32];
            Array.Copy(vData, tempBeginIndex, vDataInventory, 0, vDataInventory.Length);


            // Pushing from the last byte down leaves byte 0 on top. Stack.ToArray lists the top
            // first, so date_BytesNew keeps the original byte order.
            Stack<byte> vdataNew = new Stack<byte>();
            for (int i = vDataInventory.Length - 1; i >= 0; i--)
            {
                vdataNew.Push(vDataInventory[i]);
            }
            byte[] date_BytesNew = vdataNew.ToArray();

            //解析帧数据
            ParsePacket(date_BytesNew);
            return true;
        }

        /// <summary>
        /// 解析body
        /// </summary>
        /// <param name="data">body数据</param>
        protected override void ParseBody(byte[] data)
        {
            CalcCurTagAccessPacket(data);

        }


        /// <summary>
        /// Walks chained packets. The first must start 01, any, 02. Bytes 4..5 are a little-endian
        /// count of 4-byte words including a 3-word header, e.g. 5 words gives (5 - 3) * 4 = 8 data
        /// bytes.
        /// </summary>
        private void CalcCurTagAccessPacket(byte[] vdata)
        {
            if (vdata.Length <= 5)
            {
                return;
            }


            if (vdata[0] == 0x01 && vdata[2] == 0x02)
            {
                short ParamLen = (short)((vdata[5] << 8 | vdata[4]));
                byte HasMore = vdata[1];
                string str_value = "";


                //Packet_Len在LENGTH下的值 = 两个字节转成int，再减3 * 4，再减成了包长度
                short Packet_Len = (short)(((ParamLen) - 3) * 4);
                uint FstPos = GlobalParm.OwnMin(GlobalParm.RECV_PREAMBLE_MARKER_LEN, 20);


                uint SndPos = (uint)((uint)FstPos + (uint)Packet_Len);
                // A ParamLen below 3 gives a negative length. A length past the buffer also stops
                // parsing, with no event raised.
                if (Packet_Len < 0 || vdata.Length < SndPos)
                {
                    //不应该进来的
                    return;
                }

                //dataBuffer参数部分--->正确的数据包
                byte[] data = new byte[vdata.Length - SndPos];
                Array.Copy(vdata, SndPos, data, 0, data.Length);
                if (data.Length <= 5)
                {
                    return;
                }
                ParamLen = (short)((data[5] << 8 | data[4]));        //计算剩下一共有多少个4字节
                HasMore = data[1];


                // The top two bits of byte 1 count pad bytes, e.g. byte 1 = 0x40 takes off 1 byte.
                Packet_Len = (short)((short)(((ParamLen) - 3) * 4) - (short)((HasMore) >> 6));   //计算单个包的实际长度-->Packet_Len
                if (Packet_Len < 0)
                {
                    return;
                }

                FstPos = GlobalParm.OwnMin(GlobalParm.RECV_PREAMBLE_MARKER_LEN, 20);//计算包头的偏移量(20)


                SndPos = (uint)((uint)FstPos + (uint)Packet_Len);   //计算包体的长度，也是包体的起始位置到锁存器的个数


                // The status-and-tag branch is taken only when FstPos plus the packet length is
                // exactly 20.
                if (SndPos == 20)
                {
                    //通用信息获取 FID 值，为0则是成功读到标签信息
                    //错误包不是按实际Frame_Checker计算长度来取的
                    if (Packet_Len < 12 || Packet_Len - 3 >= data.Length)
                    {
                        return;
                    }
                    // The lower index forms the high hex pair here, the reverse of the write
                    // reply.
                    byte[] FID = new byte[2] { data[Packet_Len - 4], data[Packet_Len - 3] }; //修改后的返回数据结构！

                    str_value = BitConverter.ToString(FID).Replace("-", "");
                    // A nonzero code stores the error byte and raw dumps, then returns without
                    // setting EPC or raising an event.
                    if (Int32.Parse(str_value) != 0)
                    {
                        if (SndPos - 8 >= data.Length)
                        {
                            return;
                        }
                        byte[] errcode = new byte[1] { data[SndPos - 8] };   //12
                        str_value = BitConverter.ToString(errcode).Replace("-", "");
                        this._iAllErrCode = Int32.Parse(str_value);
                        this.Data = GlobalParm.ByteToHexString(vdata);
                        this.Data_1 = GlobalParm.ByteToHexString(data);
                        return;     //标签数据错误不会上传温度信息
                    }

                    //注意：这里把上层上发数据包去掉了，只剩下Frame_Checker可以解析实际数据包.当然也可以根据PcapminPacketLength值取得正确数据
                    //2:...8
                    this.Data = GlobalParm.ByteToHexString(vdata);   //原始
                    this.Data_1 = GlobalParm.ByteToHexString(data);
                    this.Data_2 = GlobalParm.ByteToHexString(data, 2, data.Length - 2);     //前下层给的信息


                    // The EPC length word is built with the byte at Packet_Len - 9 as its high
                    // byte.
                    byte[] _epc = new byte[2] { data[Packet_Len - 9], data[Packet_Len - 10] };     //获取前下层上传的EPC长度

                    //EPC长度计算
                    int EPC_BitsLen;
                    str_value = BitConverter.ToString(_epc).Replace("-", "");
                    EPC_BitsLen = Int32.Parse(str_value);
                    // The word's hex text is parsed with Int32.Parse, and only the bits above bit
                    // 10 are kept.
                    EPC_BitsLen = (EPC_BitsLen) >> 11;




                    // Rounds up to whole 16-bit words, e.g. 96 gives (96 + 15) / 16 = 6 words,
                    // which is 12 bytes.
                    EPC_BitsLen = ((EPC_BitsLen) + 15) / 16;   //双字节个数
                    // The EPC ends 11 bytes before SndPos. If it would start before the buffer or
                    // run past it, the packet is dropped.
                    long epcStart = SndPos - EPC_BitsLen * 2 - 11;
                    if (EPC_BitsLen < 0 || epcStart < 0 || epcStart + EPC_BitsLen * 2 > data.Length)
                    {
                        return;
                    }
                    byte[] _tempepc = new byte[EPC_BitsLen * 2];   //

                    Array.Copy(data, epcStart, _tempepc, 0, EPC_BitsLen * 2);  //

                    EPC = GlobalParm.ByteToHexString(_tempepc);
                    _iEPC_ByteLen = _tempepc.Length;


                    ItemData = null;
                    _iItemData_ByteLen = 0;


                    byte[] _iteminfo = new byte[2] { data[Packet_Len - 11], data[Packet_Len - 12] };
                    str_value = BitConverter.ToString(_iteminfo).Replace("-", "");
                    int iteminfo = GlobalParm.HexStringToInt(str_value);
                    // The low 11 bits of the item info word give the item data length. Zero means
                    // no item data, and ItemData stays null.
                    int iItemDataLen = iteminfo & 0x7ff;
                    if (iItemDataLen > 0)
                    {
                        ItemData = GlobalParm.ByteToHexString(data, 2 + EPC_BitsLen * 2, iItemDataLen);//前下层传的温度数据
                        _iItemData_ByteLen = (int)iItemDataLen;

                        AllItem nem = new AllItem();
                        nem.strBank = "3";
                        // The pointer skips 16 plus 16 per EPC word, e.g. 6 EPC words gives "112".
                        nem.strPtr = (16 + EPC_BitsLen * 16).ToString();
                        nem.strCnt = (iItemDataLen / 16).ToString();
                        nem.strData = ItemData;

                        List<AllItem> list = new List<AllItem>();
                        list.Add(nem);
                        ItemData_NorMal = new Item_Data_NorMal(list, this.EPC, "3");
                    }

                    List<AllItem> listEPCFormat = new List<AllItem>();
                    AllItem neList = new AllItem();
                    neList.strBank = "1";
                    neList.strPtr = "32";
                    // This counts the EPC words minus one, e.g. a 12-byte EPC gives "5".
                    neList.strCnt = ((_iEPC_ByteLen - 2) / 2).ToString();
                    neList.strData = EPC;
                    listEPCFormat.Add(neList);

                    EPCFormat = new T_EPC_Format("1", listEPCFormat);
                    // Reached only when the status code is zero and the EPC was copied. This is
                    // the only place a tag read is passed to listeners.
                    AddEvent(new TagData(this.EPC, _iAllErrCode));  //将数据存到当前类下的列表中，上层可以直接获取读到的所有标签数据
                }
                else
                {
                    if (vdata.Length < SndPos)
                    {
                        return;
                    }
                    // Drops the first SndPos bytes of vdata and parses the remainder again, so
                    // chained packets are handled one per call.
                    byte[] dataN = new byte[vdata.Length - SndPos];
                    Array.Copy(vdata, SndPos, dataN, 0, dataN.Length);
                    this.CalcCurTagAccessPacket(dataN);   //循环解析数据包
                }
            }

        }
    }
}
