/*
 * Controls an RFID reader through a connection object that Open creates from PutInPara. It offers
 * inventory, tag read, write, kill and lock, antenna and link settings, OEM storage,
 * converter-board settings, inventory-algorithm settings, and RF test and calibration. Most
 * operations are chains of MAC register accesses: a packet is filled with access type, register
 * address and data, serialized by GetPacketData and sent with connTool.SendData, and replies are
 * then taken from connTool.FrameAnalysis. A chain returns false at its first failed step, and
 * ReadMac_MAC_ERROR checks after writes turn reader error codes into OnReaderOperationError
 * events. Open must run first, because every method uses connTool.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using System.Net;
using System.IO;

using static ObteVex.LogFile;

using ObteVex.RegisterHelper;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace ObteVex
{
	/// <summary>
	/// One instance wraps one connection at a time. Open replaces that connection, but subscribers
	/// to this class's events stay attached across reconnects, because only the internal tag
	/// handler is hooked onto each new connection.
	/// </summary>
	public class Reader
	{
		/// <summary>
		/// Raised for each TagData the connection delivers during reading, but only after a
		/// successful Open, since that is where the forwarding handler gets attached to the
		/// connection.
		/// </summary>
		public event OnCycleTagDataRecivedHandle OnCycleTagDataRecived;
		/// <summary>
		/// Receives error text from Open, from the reader search in ConnectReader, from non-zero
		/// codes read by ReadMac_MAC_ERROR and ReadMac_MAC_LAST_ERROR, and from the lock command's
		/// reply.
		/// </summary>
		public event OnReaderOperationErrorHandle OnReaderOperationError;
		/// <summary>
		/// Null until Open runs. Every other method dereferences it without a null check, so
		/// calling them before Open throws NullReferenceException.
		/// </summary>
		private ConnBase connTool;//连接工具
		/// <summary>
		/// Continuous-read loop. StartReadTagData fills its fields and a back reference to this
		/// reader before starting it, and StopReadTagData stops it.
		/// </summary>
		public MulitReadTagDataManager ReadTagDataManager; //查询管理

		/// <summary>
		/// Ports that SetAntennaAndParm has enabled and not since disabled; Open and a passing
		/// CheckAntennaEnable empty it. The getter hands out the field itself, so changes made by
		/// callers alter this state.
		/// </summary>
		public List<int> AntennaList
		{
			get { return antennaList; }
		}
		/// <summary>
		/// Dwell value from the most recent SetAntennaAndParm call that enabled an antenna; it
		/// stays 0 until such a call.
		/// </summary>
		public int DelayTime
		{
			get { return delayTime; }
		}
		/// <summary>
		/// Power value from the most recent SetAntennaAndParm call that enabled an antenna;
		/// disabling an antenna leaves it unchanged.
		/// </summary>
		public int Power
		{
			get { return power; }
		}

		private List<int> antennaList = new List<int>();
		private int delayTime = 00;
		private int power = 00;

		/// <summary>
		/// Only the read manager is created here; no connection exists until Open.
		/// </summary>
		public Reader()
		{
			
			ReadTagDataManager = new MulitReadTagDataManager();
		}
		/// <summary>
		/// Delegates to the connection, so it throws before Open has created one.
		/// </summary>
		public override string ToString()
		{
			return connTool.ToString();
		}

		/// <summary>
		/// 连接读写器
		/// </summary>
		/// <param name="putInPara"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool Open(PutInPara putInPara, out string errMsg)
		{
			// The reader counts as connected only when the port opens and the reader then answers
			// the serial-number command in ConnectReader; in every other case the method returns
			// false.
			errMsg = "";
			bool bResult = false;
			try
			{
				// Any previous connection is stopped before it is closed, so a running read ends
				// before its port goes away and an old port is not left open beside the new one.
				if (connTool != null)
				{
					connTool.Stop();
					connTool.Close();
					connTool = null;
				}
				connTool = new APIFactory().GetRFInstance(putInPara);
				// The read timeout depends on the port type: COM ports get 100 when
				// GlobalParm.CheckIsUsbDevice accepts the port parameter and 1000 otherwise; every
				// other port type gets 200.
				if (putInPara.portType == PortType.COM)
				{
					if (GlobalParm.CheckIsUsbDevice(putInPara.para))
						connTool.readTimeOut = 100;
					else
						connTool.readTimeOut = 1000;
				}
				else
					connTool.readTimeOut = 200;
				// ConnectReader runs only if the port opened; a failed open leaves errMsg as
				// connTool.Open set it.
				if (connTool.Open(out errMsg))
					bResult = ConnectReader(out errMsg);
			}
			catch (UnauthorizedAccessException ex)
			{
				// Only UnauthorizedAccessException is caught, for example one raised while opening
				// a port; other exceptions propagate, though the finally block still runs first.
				errMsg = ex.Message;
			}
			finally
			{
				// The tag handler is attached only on success, so a failed Open never forwards
				// tags. Each successful Open subscribes on the newly created connection object.
				if (bResult)
					connTool.OnCycleTagDataRecived += new OnCycleTagDataRecivedHandle(connTool_OnCycleTagDataRecived);
				// Any non-empty message, whether from the port, the reader search or the caught
				// exception, goes out through the error event. AntennaList is emptied whether or
				// not Open succeeded.
				if (errMsg != "" && OnReaderOperationError != null)
					OnReaderOperationError(errMsg);
				antennaList.Clear();
			}
			return bResult;
		}

		/// <summary>
		/// Closes the port without stopping a running read, and always returns true. connTool stays
		/// set, so a later Open stops and closes it again before replacing it.
		/// </summary>
		public bool Close()
		{
			connTool.Close();
			return true;
		}
		/// <summary>
		/// The connection counts as a reader only if it answers the 0xC006 serial-number command;
		/// the reader name it returns is not kept.
		/// </summary>
		private bool ConnectReader(out string errMsg)
		{
			string readerName;
			if (!SendUartCmdControl_0xC006(out readerName, out errMsg))
				return false;
			return true;
		}

		/// <summary>
		/// 连续盘存
		/// </summary>
		/// <param name="memoryBank">存储区域</param>
		/// <param name="pwdAccType">密码类型</param>
		/// <param name="bitCount">Mask长度</param>
		/// <param name="accPassword">访问密码</param>
		public void StartReadTagData(ReadType readType,MemoryBank memoryBank, int pwdAccType, int bitCount, string accPassword)
		{
			// Any running loop is stopped first, which also sends the stop command and checks
			// MAC_ERROR, and the result of that stop is ignored. bitCount is cast to ushort, so
			// negative values or values above 65535 wrap.
			StopReadTagData();
			ReadTagDataManager.readType = readType;
			ReadTagDataManager.memoryBank = memoryBank;
			ReadTagDataManager.pwdAccType = pwdAccType;
			ReadTagDataManager.bitCount = (ushort)bitCount;
			ReadTagDataManager.accPassword = accPassword;
			ReadTagDataManager.reader = this;
			ReadTagDataManager.Start();
		}
		/// <summary>
		/// Wraps the raw command with GlobalParm.WeaveDataFrame (first argument 0) and sends it
		/// through the connection's tag-read path, which is given the memory bank so it can parse
		/// replies.
		/// </summary>
		private bool ReadTagData(byte[] vData, MemoryBank memoryBank)
		{
			byte[] bData = GlobalParm.WeaveDataFrame(0, vData);
			return connTool.ReadTagData(bData, memoryBank);
		}
		//读取到TagData时，回调函数
		private void connTool_OnCycleTagDataRecived(TagData tagdata)
		{
			// Forwards the connection's tag event to this reader's subscribers; when nobody is
			// subscribed, the tag is dropped.
			if (OnCycleTagDataRecived != null)
				OnCycleTagDataRecived(tagdata);
		}

		/// <summary>
		/// 停止查询
		/// </summary>
		/// <returns></returns>
		public bool StopReadTagData()
		{
			// Order matters: the manager stops first so it issues no further commands, then the
			// connection's receive, then the 0x4001 control command, then a MAC_ERROR read. A
			// false result from either of the last two is returned after the loops have already
			// stopped.
			ReadTagDataManager.Stop();
			connTool.Stop();
			if (!MACRegisterWriteUshortData.SendUartCmdControl_0x4001(connTool))
				return false;
			string strErr;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			return true;
		}

		public bool InventoryInit()
		{
			// Writes 1 to HST_INV_CFG and 0 to HST_INV_EPC_MATCH_CFG. The second write also clears
			// bit 0, the post-singulation enable bit that setPostSingulationEnable manages.
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_CFG, 1))
				return false;
			if (!Write_Mac_HST_INV_EPC_MATCH_CFG(0))
				return false;
			return true;
		}
		public bool TagInventory()
		{
			// Sends one inventory command on the EPC bank. Tags come back through the connection's
			// tag event, not through the return value.
			if (!ReadTagData(GlobalParm.CMD_18K6C_INVENTORY, MemoryBank.EPC))
				return false;
			return true;
		}

		/// <summary>
		/// 读取一次
		/// </summary>
		/// <param name="readArea">存储区域</param>
		/// <param name="wordCount">读取长度</param>
		/// <param name="accPassword">访问密码</param>
		/// <returns></returns>
		public bool ReadTagDataOnece(MemoryBank readArea, ushort wordCount, string accPassword)
		{
			// Sequence: bank, word pointer, word count, access password, the read command, then
			// MAC_ERROR. EPC reads use pointer 0x02 and every other bank uses 0x00; for example,
			// readArea EPC with wordCount 6 writes pointer 2 and count 6.
			if (!MACRegisterWriteUshortData.WriteAccessMemoryBank(connTool, readArea))
				return false;
			int offset = readArea == MemoryBank.EPC ? 0x02 : 0x00;
			if (!Write_Mac_HST_TAGACC_PTR(offset))
				return false;
			if (!Write_Mac_HST_TAGACC_CNT(wordCount))
				return false;
			if (!WriteMac_HST_TAGACC_ACCPWD(accPassword))
				return false;
			if (!ReadTagData(GlobalParm.CMD_18K6C_READ, readArea))
				return false;
			string err;
			if (!ReadMac_MAC_ERROR(out err))
				return false;
			return true;
		}

		public bool ReadTagPwdDataOnece(int pwdAccType, string accPassword)
		{
			// Reads two words from the RESERVED bank, using the same register order as
			// ReadTagDataOnece: pwdAccType 0 sets pointer 2, and any other value sets pointer 0.
			if (!MACRegisterWriteUshortData.WriteAccessMemoryBank(connTool, MemoryBank.RESERVED))
				return false;
			int offset = pwdAccType == 0x00 ? 0x02 : 0x00;
			if (!Write_Mac_HST_TAGACC_PTR(offset))
				return false;
			if (!Write_Mac_HST_TAGACC_CNT(0x02))
				return false;
			if (!WriteMac_HST_TAGACC_ACCPWD(accPassword))
				return false;
			if (!ReadTagData(GlobalParm.CMD_18K6C_READ, MemoryBank.RESERVED))
				return false;
			string err;
			if (!ReadMac_MAC_ERROR(out err))
				return false;
			return true;
		}

		/// <param name="antennaIndex">天线</param>
		/// <param name="memoryBank">需要改变的区域</param>
		/// <param name="postTagData">后置匹配</param>
		/// <param name="newTagData">需要修改为EPC的数据,加上PC共(PC+CRC_EPC)*2</param>
		/// <param name="strErr"></param>
		/// <returns></returns>
		public bool WriteTagData(int antennaIndex, MemoryBank memoryBank, string postTagData, string newTagData, MaskMatch maskMatch, string accPassword, out string strErr)
		{
			// Selects an antenna at power 30 and arms post-singulation matching on postTagData. It
			// then configures tag access, loads the data into the write registers, sets the access
			// password, issues the write and clears the matching bit. A failing step returns at
			// once, so every later step, including that clear, is skipped.
			strErr = "";
			// Index 4 maps to port 0, and 0 through 3 stay as they are; any other value matches no
			// case and passes through unchanged.
			switch (antennaIndex)
			{
				case 0x00:
					antennaIndex = 0x00; break;
				case 0x04:
					antennaIndex = 0x00; break;
				case 0x01:
					antennaIndex = 0x01; break;
				case 0x02:
					antennaIndex = 0x02; break;
				case 0x03:
					antennaIndex = 0x03; break;
			}
			// The power of 30 becomes 300 in the register, because WriteMac_HST_ANT_DESC_RFPOWER
			// multiplies by ten.
			if (!SetAntennaEnable(antennaIndex, 30, out strErr))
				return false;

			if (!StartPostSingulation(postTagData, maskMatch))
				return false;
			if (!Write_Mac_HST_TAGACC_PTR(0x00))
				return false;
			if (!Write_Mac_HST_TAGACC_DESC_CFG(0x07))
				return false;
			if (!MACRegisterWriteUshortData.WriteAccessMemoryBank(connTool, memoryBank))
				return false;
			// Counts 16-bit words from hex characters, rounding up: four characters make one word,
			// so 8 characters give 2 and 10 characters give 3.
			int newTagLen = 0;
			if (newTagData.Length % 4 != 0)
				newTagLen = newTagData.Length / 4 + 1;
			else
				newTagLen = newTagData.Length / 4;
			// EPC writes get a PC word that encodes the word count put in front of the data, which
			// adds one word; see ProgressSetWordCountCmd.
			if (memoryBank == MemoryBank.EPC)
				ProgressSetWordCountCmd(ref newTagData, ref newTagLen);
			if (!Write_Mac_HST_TAGACC_CNT(newTagLen))
				return false;
			if (!Write_Mac_HST_TAGWRDAT_SEL(0x00))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			// This value goes to SendWriteTagData, which adds it to the packet index: EPC data
			// starts at index 1, just after the PC word, and other banks start at 0.
			int bitOffset = memoryBank == MemoryBank.EPC ? 0x01 : 0x00;
			if (!SendWriteTagData(newTagData, bitOffset))
				return false;
			if (!WriteMac_HST_TAGACC_ACCPWD(accPassword))
				return false;
			// The write result is held rather than returned at once, so the MAC error check and
			// the matching-bit clear still run after a failed write; a MAC error still makes the
			// method return false.
			bool ret = MACRegisterWriteUshortData.WriteTagDataCMD_18K6CWRITE(connTool, newTagData, out strErr);
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!setPostSingulationEnable(false))
				return false;
			return ret;

		}

		/// <summary>
		/// Builds a 16-bit PC word with the word count in its top five bits, puts it in front of
		/// the data and adds one to the count. For example, count 6 gives "00110" padded to
		/// "0011000000000000", which becomes "3000", and the count becomes 7. Counts above 31 need
		/// six bits, so they no longer fit in the top five.
		/// </summary>
		private void ProgressSetWordCountCmd(ref string newtagdata, ref int wordcount)
		{
			string mask = Convert.ToString(wordcount, 2);
			mask = mask.PadLeft(5, '0');
			mask = mask.PadRight(16, '0');
			byte[] bNibbles = new byte[4];
			string newMask = "";
			for (int icount = 0; icount < bNibbles.Length; icount++)
			{
				// Each four-bit slice is padded to eight binary digits, parsed and written as one
				// hex digit; digits for 10 to 15 come out in lowercase.
				string strTemp = mask.Substring(icount * 4, 4).PadLeft(8, '0');
				strTemp = Convert.ToString(Convert.ToInt32(strTemp, 2), 16);
				newMask += strTemp;
			}
			newtagdata = newMask + newtagdata;
			wordcount = wordcount + 1;
		}

		public bool WriteTagPwdData(int antennaIndex, string postTagData, int pwdIndex, string pwdData, MaskMatch maskMatch, string accPassword, out string strErr)
		{
			// Same register sequence as WriteTagData, but on the RESERVED bank and without a PC
			// word. Here a failed write command returns at once, before the MAC error check and
			// the matching-bit clear.
			strErr = "";
			switch (antennaIndex)
			{
				case 0x00:
					antennaIndex = 0x00; break;
				case 0x04:
					antennaIndex = 0x00; break;
				case 0x01:
					antennaIndex = 0x01; break;
				case 0x02:
					antennaIndex = 0x02; break;
				case 0x03:
					antennaIndex = 0x03; break;
			}
			if (!SetAntennaEnable(antennaIndex, 30, out strErr))
				return false;
			if (!StartPostSingulation(postTagData, maskMatch))
				return false;

			if (!Write_Mac_HST_TAGACC_PTR(0x00))
				return false;
			if (!Write_Mac_HST_TAGACC_DESC_CFG(0x07))
				return false;
			if (!MACRegisterWriteUshortData.WriteAccessMemoryBank(connTool, MemoryBank.RESERVED))
				return false;
			// Same rounding as in WriteTagData: an eight-character password gives 2 words.
			int pwdLen = 0;
			if (pwdData.Length % 4 != 0)
				pwdLen = pwdData.Length / 4 + 1;
			else
				pwdLen = pwdData.Length / 4;
			if (!Write_Mac_HST_TAGACC_CNT(pwdLen))
				return false;
			if (!Write_Mac_HST_TAGWRDAT_SEL(0x00))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			// pwdIndex 0 starts the data at register index 2; any other value starts it at index
			// 0.
			int bitOffset = pwdIndex == 0x00 ? 0x02 : 0x00;
			if (!SendWriteTagData(pwdData, bitOffset))
				return false;
			if (!WriteMac_HST_TAGACC_ACCPWD(accPassword))
				return false;
			if (!MACRegisterWriteUshortData.WriteTagDataCMD_18K6CWRITE(connTool, pwdData, out strErr))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!setPostSingulationEnable(false))
				return false;
			return true;
		}

		/// <summary>
		/// 销毁EPC区
		/// </summary>
		/// <returns></returns>
		public bool KillTagData(string postTagData, MaskMatch maskMatch, string accPassword, string killPassword, out string strErr)
		{
			// Arms post-singulation on postTagData, loads both passwords, then sends the kill
			// command, whose reply packet also receives postTagData. The matching bit is cleared
			// only when every earlier step has succeeded.
			strErr = "";
			if (!StartPostSingulation(postTagData, maskMatch))
				return false;
			if (!WriteMac_HST_TAGACC_ACCPWD(accPassword))
				return false;
			if (!WriteMac_HST_TAGACC_KILLPWD(killPassword))
				return false;
			if (!WriteTagDataCMD_18K6CKILL(postTagData, out strErr))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!setPostSingulationEnable(false))
				return false;
			return true;
		}

		public bool LockTagData(string postTagData, MaskMatch maskMatch, string accPassword, Dictionary<LockType, int> lockDics, out string strErr)
		{
			// HST_INV_CFG is read and then set to 1. The permission bytes come from
			// GlobalParm.CalcLockPermission over lockDics, and the access password is loaded
			// before the lock command.
			strErr = "";
			if (!StartPostSingulation(postTagData, maskMatch))
				return false;
			if (!Read_Mac_HST_INV_CFG())
				return false;
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_CFG, 1))
				return false;
			byte[] bLockData = GlobalParm.CalcLockPermission(lockDics);
			if (!WriteMac_HST_TAGACC_LOCKCFG(bLockData))
				return false;
			if (!WriteMac_HST_TAGACC_ACCPWD(accPassword))
				return false;
			if (!WriteTagDataCMD_18K6CLock(postTagData))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!setPostSingulationEnable(false))
				return false;
			return true;
		}
		//发送写操作标签
		private bool WriteTagDataCMD_18K6CLock(string strLockData)
		{
			// Sends the lock command through the connection's tag-operation path. Error code
			// "0000" means success; any other code is raised as an event. The return value comes
			// from rpw even when no reply arrived, in which case rpw is still the packet built
			// here.
			string cmdErr = "";
			MACRegisterSendWritePacket packet = new MACRegisterSendWritePacket();//写操作
			packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			packet.RegisterAddress = MacRigesterDef.HST_CMD;
			packet.MacInvData = (ushort)MacCommandDef.CMD_18K6CLOCK;
			byte[] bData = packet.GetPacketData();
			Rfid_Packet_18K6C_Lock rpw = new Rfid_Packet_18K6C_Lock();
			rpw.strLockData = strLockData;
			if (connTool.SendOtherTagOperation(bData, rpw))
			{
				rpw = (Rfid_Packet_18K6C_Lock)connTool.FrameAnalysis;
				cmdErr = rpw.ErrCode;
				if (cmdErr == "0000")
					cmdErr = "";
			}
			if (cmdErr != "" && OnReaderOperationError != null)
				OnReaderOperationError(cmdErr);
			return rpw.bLockSuccess;
		}

		/// <summary>
		/// 检测天线是否可用
		/// </summary>
		/// <param name="antennaIndex"></param>
		/// <returns></returns>
		public bool CheckAntennaEnable(int antennaIndex, out string errMsg)
		{
			// Any read is stopped first. The index is mapped like in WriteTagData, the antenna is
			// set at power 25, and a test read decides the result. Messages use the index as
			// passed in, so index 4 is reported as 4 even though port 0 was used.
			StopReadTagData();
			string strAnt = antennaIndex.ToString();
			switch (antennaIndex)
			{
				case 0x00:
					antennaIndex = 0x00; break;
				case 0x04:
					antennaIndex = 0x00; break;
				case 0x01:
					antennaIndex = 0x01; break;
				case 0x02:
					antennaIndex = 0x02; break;
				case 0x03:
					antennaIndex = 0x03; break;
			}
			if (!SetAntennaEnable(antennaIndex, 25, out errMsg))
			{
				errMsg = "天线" + strAnt + "设置失败:" + errMsg;
				return false;
			}
			if (!CheckAntennaReadTagData())
			{
				errMsg = "天线" + strAnt + "检测不可用";
				return false;
			}
			errMsg = "天线" + strAnt + "检测可用";
			antennaList.Clear();
			return true;
		}
		public bool CheckAntennaReadTagData()
		{
			// Reads two PLL registers (only success counts), then sends a framed EPC read through
			// the connection's antenna-check path, then runs the helper's MAC error check. Any
			// failure marks the antenna as unusable.
			if (!Read_Mac_HST_TEST_FREQUENCY_PLLDIVMULT())
				return false;
			if (!Read_Mac_HST_TEST_FREQUENCY_PLLDACCTL())
				return false;
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_18K6C_READ), MemoryBank.EPC))
				return false;
			if (!MACRegisterWriteUshortData.CheckAntenna_ReadMac_MAC_ERROR(connTool))
				return false;
			return true;
		}

		//设置盘存天线端口
		public bool SetAntennaEnable(int antennaIndex, int iPower, out string strMacErr)
		{
			// Works only on descriptor 0: it selects it, enables it, selects it again, then points
			// it at port antennaIndex and sets power, inventory count 0x2000 and the threshold. No
			// error register is read, so strMacErr is always empty on return.
			strMacErr = "";
			//操作天线0 
			if (!WriteMac_HST_ANT_DESC_SEL(0x00))
				return false;
			if (!WriteMac_HST_ANT_DESC_CFG(0x01))
				return false;
			if (!WriteMac_HST_ANT_DESC_SEL(0x00))
				return false;
			if (!WriteMac_HST_ANT_DESC_PORTDEF(antennaIndex))
				return false;
			if (!WriteMac_HST_ANT_DESC_RFPOWER(iPower))
				return false;
			if (!WriteMac_HST_ANT_DESC_INV_CNT(0x2000))
				return false;
			// The writer casts to UInt16, so only the low 16 bits of 0x000FFFFF reach the
			// register, which is 0xFFFF.
			if (!WriteMac_HST_RFTC_ANTSENSRESTHRSH(0x000FFFFF))
				return false;
			return true;
		}

		/// <summary>设置盘存天线端口
		/// 
		/// </summary>
		/// <param name="antennaIndex"></param>
		/// <param name="iPower"></param>
		/// <returns></returns>
		public bool SetAntennaAndParm(int antennaIndex, int iPower, int iDwell,
									  int iCycles, bool bEnable, out string strMacErr)
		{
			// Unlike SetAntennaEnable, this uses the descriptor whose number equals the port. It
			// reads back the descriptor's config and threshold (only success counts), writes
			// enable, port, dwell, power and cycle count, and then updates AntennaList, Power and
			// DelayTime.
			strMacErr = "";
			switch (antennaIndex)
			{
				case 0x00:
					antennaIndex = 0x00; break;
				case 0x04:
					antennaIndex = 0x00; break;
				case 0x01:
					antennaIndex = 0x01; break;
				case 0x02:
					antennaIndex = 0x02; break;
				case 0x03:
					antennaIndex = 0x03; break;
			}
			if (!WriteMac_HST_ANT_DESC_SEL(antennaIndex))
				return false;
			if (!ReadMac_MAC_ERROR(out strMacErr))
				return false;
			if (!ReadMac_HST_ANT_DESC_CFG())
				return false;
			int cfg = bEnable ? 0x01 : 0x00;
			if (!WriteMac_HST_ANT_DESC_CFG(cfg))
				return false;
			if (!ReadMac_HST_RFTC_ANTSENSRESTHRSH())
				return false;
			if (!WriteMac_HST_ANT_DESC_SEL(antennaIndex))
				return false;
			if (!ReadMac_MAC_ERROR(out strMacErr))
				return false;
			if (!WriteMac_HST_ANT_DESC_PORTDEF(antennaIndex))
				return false;
			if (!WriteMac_HST_ANT_DESC_DWELL(iDwell))
				return false;
			if (!WriteMac_HST_ANT_DESC_RFPOWER(iPower))
				return false;
			if (!WriteMac_HST_ANT_DESC_INV_CNT(iCycles))
				return false;

			// Both bytes are 0xFF, the largest value each byte can hold.
			int hstRftc = 0xFFFF; //低8位测试成功数据，高八位检测次数 大于等于
			if (!WriteMac_HST_RFTC_ANTSENSRESTHRSH(hstRftc))
				return false;
			// Enabling adds the port once, with no duplicates, and records power and dwell.
			// Disabling only removes the port, so Power and DelayTime keep the last enabled
			// values.
			if (bEnable)
			{
				if (!antennaList.Contains(antennaIndex))
					antennaList.Add(antennaIndex);
				this.power = iPower;
				this.delayTime = iDwell;
			}
			else
			{
				if (antennaList.Contains(antennaIndex))
					antennaList.Remove(antennaIndex);
			}
			return true;
		}



		public bool SetCurrentLinkProfile(out int oldprofile, int newprofile)
		{
			// oldprofile is 0 if the read fails. For newprofile 3 or above, command 0x15 is also
			// issued and the profile register is rewritten as 3, so after a request of 3 or more
			// it reads back as 3.
			if (!ReadMac_HST_RFTC_CURRENT_PROFILE(out oldprofile))
				return false;
			//设置
			if (!MACRegisterWriteUshortData.WriteMac_HST_RFTC_CURRENT_PROFILE(connTool, newprofile))
				return false;
			//调用
			if (!WriteMac_HST_CMD((int)MacCommandDef.CMD_UPDATELINKPROFILE))   //0x19.设置当前链路通信的属性数据
				return false;
			if (newprofile >= 3)
			{
				if (!WriteMac_HST_CMD(0x15))
					return false;   //0x15.设置当前链路通信属性参数
				if (!MACRegisterWriteUshortData.WriteMac_HST_RFTC_CURRENT_PROFILE(connTool, 3))
					return false;
			}
			return true;
		}




		public bool SetTestFreqency(float fFre, int divType, out string strMacErr)
		{
			// GlobalParm.ProgressTestFreqencyData turns fFre and divType into register bytes.
			// Those bytes and the config value 65793 are written, and CMD_SET_FREQUENCY is issued,
			// each step followed by a MAC_ERROR check, so strMacErr holds the first error found.
			strMacErr = "";
			byte[] freqData = GlobalParm.ProgressTestFreqencyData(fFre, divType);
			//MHST_SET_FREQUENCY_KHZ
			if (!WriteMac_HST_SET_FREQUENCY_KHZ(freqData))
				return false;
			if (!ReadMac_MAC_ERROR(out strMacErr))
				return false;
			if (!MACRegisterWriteUshortData.Write_Mac_HST_SET_FREQUENCY_CFG(connTool, 65793))
				return false;
			if (!ReadMac_MAC_ERROR(out strMacErr))
				return false;
			if (!WriteMac_HST_CMD((int)MacCommandDef.CMD_SET_FREQUENCY))
				return false;
			if (!ReadMac_MAC_ERROR(out strMacErr))
				return false;
			return true;
		}
		//设置频率
		private bool WriteMac_HST_SET_FREQUENCY_KHZ(byte[] bData)
		{
			// Byte-data packet, so the caller's four bytes reach the register without a UInt16
			// cast.
			MACRegisterSendWritePacketByteData rspd = new MACRegisterSendWritePacketByteData();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_SET_FREQUENCY_KHZ;
			rspd.MacInvData = bData;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		public void StopReadData()
		{
			// Stops only the connection's receive. Unlike StopReadTagData, the read manager keeps
			// running and no stop command goes to the reader.
			connTool.Stop();
		}

		/// <summary>
		/// 设置查询筛选规则
		/// </summary>
		/// <param name="memoryBank">掩码起始储存区域</param>
		/// <param name="eTarget">勾选模式</param>
		/// <param name="actionIndex"></param>
		/// <param name="offset">偏移量</param>
		/// <param name="maskBitCount">数据长度</param>
		/// <param name="strSelect">筛选的EPC数据</param>
		/// <returns></returns>
		private bool SetSelectCriteria(MemoryBank memoryBank, EnventoryTarget eTarget,
									   int actionIndex, int offset, int maskBitCount, string strSelect,
									   out string strMacErr)
		{
			// HST_INV_CFG is read and then set to 0x4001. Select descriptor 0 gets its config,
			// bank, offset, bit length and mask data, and descriptors 1 to 7 then get config 0.
			strMacErr = "";
			if (!Read_Mac_HST_INV_CFG())
				return false;
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_CFG, 0x4001))
				return false;
			if (!ReadMac_MAC_ERROR(out strMacErr))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_SEL, 0x00))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_CFG, GlobalParm.CalcTagMaskDescConfig(eTarget, actionIndex)))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_BANK, (int)memoryBank))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_PTR, offset))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_LEN, maskBitCount))
				return false;
			// An empty strSelect makes this return false, so descriptors 1 to 7 keep whatever
			// config they had.
			if (!SendMacTagMaskData(strSelect, maskBitCount))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_SEL, 0x01))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_CFG, 0x00))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_SEL, 0x02))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_CFG, 0x00))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_SEL, 0x03))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_CFG, 0x00))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_SEL, 0x04))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_CFG, 0x00))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_SEL, 0x05))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_CFG, 0x00))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_SEL, 0x06))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_CFG, 0x00))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_SEL, 0x07))
				return false;
			if (!WriteMac_HST_TAGMSK_DATA_ByInt(MacRigesterDef.HST_TAGMSK_DESC_CFG, 0x00))
				return false;
			return true;
		}
		private bool SetAlgorithm()  //设置盘存算法
		{
			// Writes fixed values to query config, inventory config, inventory select and the four
			// algorithm parameter registers, in that order; a failed write stops the rest.
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_QUERY_CFG, 0xC0))
				return false;
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_CFG, 0x01))
				return false;
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_SEL, 0x01))
				return false;
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_ALG_PARM_0, 0x40F4))
				return false;
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_ALG_PARM_1, 0x00))
				return false;
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_ALG_PARM_2, 0x00))
				return false;
			if (!Write_Mac_HST_INV_Data_0x09(MacRigesterDef.HST_INV_ALG_PARM_3, 0x00))
				return false;
			return true;
		}
		//发送MACTag查询数据
		private bool SendMacTagMaskData(string strSelect, int maskBitCount)
		{
			// Empty input returns false, and a null string throws on Length.
			// GlobalParm.FormatTagMaskData shapes the mask and reports how many register writes it
			// needs.
			int selectCount = 0;
			if (strSelect.Length <= 0)
				return false;
			string formatSelect = GlobalParm.FormatTagMaskData(strSelect, maskBitCount, out selectCount);
			byte[] bRegAdd;
			byte[] bRegData;
			for (int i = 0; i < selectCount; i++)
			{
				// Each write's register address and data come from CalcTagMaskSplitSelectData for
				// chunk i.
				GlobalParm.CalcTagMaskSplitSelectData(formatSelect, i, out bRegAdd, out bRegData);
				if (!WriteMac_HST_TAGMSK_DATA_ByByte(bRegAdd, bRegData))
					return false;
			}
			return true;
		}
		//开始后置查询
		private bool StartPostSingulation(string postTagData, MaskMatch maskMatch)
		{
			// The match config is written before the empty check, so an empty postTagData still
			// writes a length-0 config and then returns false. The bit count is four per hex
			// character, so 24 characters give 96 bits. After the mask is loaded, bit 0 of the
			// match config is set.
			if (!SendMacHSTINVEPCMATCH_CFG(maskMatch, 0x00, postTagData.Length))
				return false;
			int selectCount = 0;
			if (postTagData.Length <= 0)
				return false;
			int postBitCount = postTagData.Length * 4;
			string formatPT = GlobalParm.FormatTagMaskData(postTagData, postBitCount, out selectCount);
			byte[] bRegAdd;
			byte[] bRegData;
			for (int i = 0; i < selectCount; i++)
			{
				GlobalParm.CalcTagMaskPostSingulationData(formatPT, i, out bRegAdd, out bRegData);
				if (!WriteMac_HST_TAGMSK_DATA_ByByte(bRegAdd, bRegData))
					return false;
			}
			if (!setPostSingulationEnable(true))
				return false;
			return true;
		}
		//设置后置匹配模式
		private bool SendMacHSTINVEPCMATCH_CFG(MaskMatch maskMatch, int bankOffset, int postLength)
		{
			// Builds an eight-digit value: the length in hex without leading zeros, followed by
			// the decimal text of maskMatch, then left-padded with zeros. For example, length 24
			// with match 0 gives "0018", then "18", then "180", then "00000180"; length 0 gives
			// "00000000".
			string strMatch = ((int)maskMatch).ToString();//0x00--和Select指令的Mask匹配  0x01 -- 不匹配
			string strLen = string.Format("{0:X4}", postLength);
			string strPostLen = strLen.TrimStart('0');
			string strPostVal = (strPostLen + strMatch).PadLeft(8, '0');
			return MACRegisterWriteUshortData.Write_Mac_HST_INV_EPC_MATCH_CFG(connTool, GlobalParm.String2ByteCode_S(strPostVal));
		}

		private bool SendPostSingulationData(string strSelect, int maskBitCount)
		{
			// Same loop as SendMacTagMaskData, but using post-singulation addressing and a bit
			// count supplied by the caller.
			int selectCount = 0;
			if (strSelect.Length <= 0)
				return false;
			string formatSelect = GlobalParm.FormatTagMaskData(strSelect, maskBitCount, out selectCount);
			byte[] bRegAdd;
			byte[] bRegData;
			for (int i = 0; i < selectCount; i++)
			{
				GlobalParm.CalcTagMaskPostSingulationData(formatSelect, i, out bRegAdd, out bRegData);
				if (!WriteMac_HST_TAGMSK_DATA_ByByte(bRegAdd, bRegData))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Sets (true) or clears (false) bit 0 of HST_INV_EPC_MATCH_CFG; the other bits are kept.
		/// </summary>
		public bool setPostSingulationEnable(bool isEnable)
		{
			//获取当前值
			int epcMatchData;
			// A failed read writes nothing. Otherwise the value's parity decides bit 0: disabling
			// 0x181 gives 0x180, enabling 0x180 gives 0x181, and a value already in the requested
			// state is written back unchanged.
			if (!Read_Mac_HST_INV_EPC_MATCH_CFG(out epcMatchData))
				return false;
			if (!isEnable)
			{
				if (epcMatchData % 2 != 0)
					epcMatchData = epcMatchData - 1;
			}
			else
					if (epcMatchData % 2 == 0)
						epcMatchData = epcMatchData + 1;
			if (!Write_Mac_HST_INV_EPC_MATCH_CFG(epcMatchData))
				return false;
			return true;
		}
		//发送数据
		private bool SendWriteTagData(string strTagData, int bankOffset)
		{
			// Empty data returns false. GlobalParm.FormatWriteTagData reshapes the hex and returns
			// the packet count.
			if (strTagData.Length <= 0)
				return false;
			int packetCount;
			strTagData = GlobalParm.FormatWriteTagData(strTagData, out packetCount);
			for (int i = 0; i < packetCount; i++)
			{
				byte[] bRegAdd;
				byte[] bRegData;
				// CalcWriteTagData receives i + bankOffset and i for each packet, so the offset
				// shifts the register index but not the data chunk.
				GlobalParm.CalcWriteTagData(strTagData, i + bankOffset, i, out bRegAdd, out bRegData);
				if (!WriteMac_HST_TAGMSK_DATA_ByByte(bRegAdd, bRegData))
					return false;
			}
			return true;
		}

		private bool Read_Mac_HST_TEST_FREQUENCY_PLLDIVMULT()
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_TEST_FREQUENCY_PLLDIVMULT;
			Rfid_Packet_Mac_Rigester_HST_TEST_FREQUENCY_PLLDIVMULT_0x010D rap = new Rfid_Packet_Mac_Rigester_HST_TEST_FREQUENCY_PLLDIVMULT_0x010D();
			byte[] packetData = rspd.GetPacketData();
			// Only whether a reply parsed matters; no values are taken from FrameAnalysis.
			if (connTool.SendData(packetData, rap))
			{
				return true;
			}
			return false;
		}

		private bool Read_Mac_HST_TEST_FREQUENCY_PLLDACCTL()
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_TEST_FREQUENCY_PLLDACCTL;
			Rfid_Packet_Mac_Rigester_HST_TEST_FREQUENCY_PLLDIVMULT_0x010D rap = new Rfid_Packet_Mac_Rigester_HST_TEST_FREQUENCY_PLLDIVMULT_0x010D();
			byte[] packetData = rspd.GetPacketData();
			if (connTool.SendData(packetData, rap))
			{
				return true;
			}
			return false;
		}

		#region High level Uart

		//0xc006 Name Uart Get Serial Number
		private bool SendUartCmdControl_0xC006(out string readerName, out string errMsg)
		{
			// On a reply, readerName is taken from the parsed packet. Without one, errMsg is set
			// and raised here before false is returned.
			readerName = "";
			errMsg = "";
			byte[] bData = GlobalParm.WeaveDataFrame(0x00, UartControlCommandDef.UartGetSerialNumberControlCommand_0xC006);
			Rfid_Packet_Uart_Command_Control_0xC006 rpc = new Rfid_Packet_Uart_Command_Control_0xC006();
			if (connTool.SendData(bData, rpc))
			{
				rpc = (Rfid_Packet_Uart_Command_Control_0xC006)connTool.FrameAnalysis;
				readerName = rpc.strReader;
				return true;
			}
			else
			{
				errMsg = "搜索读写器失败！";
				if (OnReaderOperationError != null)
					OnReaderOperationError(errMsg);
				return false;
			}
		}


		//0x4002
		private bool SendUartCmdControl_0x4002(out string strMsg)
		{
			// Sends the abort command without a reply packet. On success it sleeps 50 ms before
			// returning, so the next command goes out no sooner than that.
			byte[] bData = GlobalParm.WeaveDataFrame(0x00, UartControlCommandDef.UartAbortControlCommand_Ox4002);
			bool ret = connTool.SendData(bData);
			if (ret)
			{
				strMsg = "40 02指令返回成功!";
				Thread.Sleep(50);
			}
			else
			{
				strMsg = "40 02指令返回失败!";
			}
			return ret;
		}


		//0x4003 
		private bool SendUartCmdControl_0x4003(out string strErr)
		{
			strErr = "";
			byte[] bData = GlobalParm.WeaveDataFrame(0x00, UartControlCommandDef.UartAbortControlCommand_0x4003);
			Rfid_Packet_Uart_Command_Control_0x4003 rpc = new Rfid_Packet_Uart_Command_Control_0x4003();
			// Success comes from the reply's isStopedSuccess flag; a missing reply produces its
			// own message.
			if (connTool.SendData(bData, rpc))
			{
				rpc = (Rfid_Packet_Uart_Command_Control_0x4003)connTool.FrameAnalysis;
				strErr = rpc.isStopedSuccess ? "40 03指令返回成功!" : "40 03指令返回失败!";
				return rpc.isStopedSuccess;
			}
			else
			{
				strErr = "40 03指令数据无返回！";
				return false;
			}
		}

		#endregion

		#region High Mac

		private bool Read_Mac_HST_INV_EPC_MATCH_CFG(out int iData)
		{
			// iData stays 0 when no reply arrives.
			iData = 0;
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_EPC_MATCH_CFG;
			Rfid_Packet_Mac_Rigester_HST_INV_EPC_MATCH_CFG rap = new Rfid_Packet_Mac_Rigester_HST_INV_EPC_MATCH_CFG();
			byte[] packetData = rspd.GetPacketData();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_INV_EPC_MATCH_CFG)connTool.FrameAnalysis;
				iData = rap.iMatchData;
				return true;
			}
			return false;
		}
		private bool Write_Mac_HST_INV_EPC_MATCH_CFG(int iMatch)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_EPC_MATCH_CFG;
			// The whole register is written as one 16-bit value; values above 0xFFFF lose their
			// upper bits in the cast.
			rspd.MacInvData = (UInt16)iMatch;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		private bool Write_Mac_HST_INV_EPC_MATCH_CFG(bool isMatchEnable, bool isMatchOnEpc,
													 int iMatchLen, int matchOffset)
		{
			// Byte-data overload: the four bytes built by ProgressEpcMatchCfg are written
			// directly.
			byte[] bData = ProgressEpcMatchCfg(isMatchEnable, isMatchOnEpc, iMatchLen, matchOffset);
			MACRegisterSendWritePacketByteData rspd = new MACRegisterSendWritePacketByteData();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_EPC_MATCH_CFG;
			rspd.MacInvData = bData;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}

		private byte[] ProgressEpcMatchCfg(bool isMatchEnable, bool isMatchOnEpc, int iMatchLen, int matchOffset)
		{
			// Packs bit 0 as enable, bit 1 as set when not matching on EPC, bits 2–10 as length
			// and bits 11–19 as offset, each masked to 9 bits. Bytes are stored least significant
			// first, so enable, EPC, length 96, offset 32 gives 0x10181, stored as 81 01 01 00.
			string strMatchEnable = isMatchEnable ? "1" : "0";
			string strMatchOnEpc = isMatchOnEpc ? "0" : "1";
			iMatchLen = iMatchLen & 0x1FF;
			string strMatchLen = Convert.ToString(iMatchLen, 2).PadLeft(9, '0');
			matchOffset = matchOffset & 0x1FF;
			string strMatchOffset = Convert.ToString(matchOffset, 2).PadLeft(9, '0');
			string strMatchCfg = strMatchOffset + strMatchLen + strMatchOnEpc + strMatchEnable;
			strMatchCfg = strMatchCfg.PadLeft(32, '0');
			byte[] bMatchCfg = new byte[4];
			bMatchCfg[3] = Convert.ToByte(strMatchCfg.Substring(0, 8), 2);
			bMatchCfg[2] = Convert.ToByte(strMatchCfg.Substring(8, 8), 2);
			bMatchCfg[1] = Convert.ToByte(strMatchCfg.Substring(16, 8), 2);
			bMatchCfg[0] = Convert.ToByte(strMatchCfg.Substring(24, 8), 2);
			return bMatchCfg;
		}

		//12.TAGACC_DESC_CFG(0x00C6)
		private bool Write_Mac_HST_TAGACC_DESC_CFG(ushort desCfg)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_TAGACC_DESC_CFG;
			rspd.MacInvData = desCfg;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		//13.HST_TAGACC_PTR
		private bool Write_Mac_HST_TAGACC_PTR(int offset)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_TAGACC_PTR;
			// The pointer is cast to UInt16, so only its low 16 bits are sent.
			rspd.MacInvData = (UInt16)offset;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		//14.HST_TAGACC_CNT
		private bool Write_Mac_HST_TAGACC_CNT(int count)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_TAGACC_CNT;
			rspd.MacInvData = (UInt16)count;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}

		private bool WriteMac_HST_TAGACC_LOCKCFG(byte[] bData)
		{
			MACRegisterSendWritePacketByteData rspd = new MACRegisterSendWritePacketByteData();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_TAGACC_LOCKCFG;
			rspd.MacInvData = bData;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}

		/// <summary>
		/// 设置读取标签的访问密码
		/// </summary>
		/// <param name="accpwd"></param>
		private bool WriteMac_HST_TAGACC_ACCPWD(string accpwd)
		{
			// Passwords longer than eight characters are cut to their first eight; shorter ones go
			// to String2ByteCode_S as they are.
			if (accpwd.Length > 8)
				accpwd = accpwd.Substring(0, 8);
			MACRegisterSendWritePacketByteData mAccPwd = new MACRegisterSendWritePacketByteData();
			mAccPwd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			mAccPwd.RegisterAddress = MacRigesterDef.HST_TAGACC_ACCPWD;
			mAccPwd.MacInvData = GlobalParm.String2ByteCode_S(accpwd);
			byte[] packetData = mAccPwd.GetPacketData();
			return connTool.SendData(packetData);
		}

		private bool WriteMac_HST_TAGACC_KILLPWD(string killpwd)
		{
			// The same eight-character cut as the access password.
			if (killpwd.Length > 8)
				killpwd = killpwd.Substring(0, 8);
			MACRegisterSendWritePacketByteData mKillPwd = new MACRegisterSendWritePacketByteData();
			mKillPwd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			mKillPwd.RegisterAddress = MacRigesterDef.HST_TAGACC_KILLPWD;
			mKillPwd.MacInvData = GlobalParm.String2ByteCode_S(killpwd);
			byte[] packetData = mKillPwd.GetPacketData();
			return connTool.SendData(packetData);
		}

		//23.Mac_HST_TAGWRDAT_SEL 写数据选择位,
		private bool Write_Mac_HST_TAGWRDAT_SEL(int iSel)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_TAGWRDAT_SEL;
			rspd.MacInvData = (UInt16)iSel;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		//18.HST_ANT_DESC_SEl
		private bool WriteMac_HST_ANT_DESC_SEL(int pPort)
		{
			// Chooses which antenna descriptor the later ANT_DESC writes apply to, so it must come
			// before them.
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_SEL;
			rspd.MacInvData = (UInt16)pPort;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		///19.HST_ANT_DESC_CFG 读天线开关配置状态
		private bool ReadMac_HST_ANT_DESC_CFG()
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_CFG;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_ANT_DESC_CFG_0x0702 rap = new Rfid_Packet_Mac_Rigester_HST_ANT_DESC_CFG_0x0702();
			// Only whether a reply parsed matters; the config value is not read out.
			if (connTool.SendData(packetData, rap))
			{
				return true;
			}
			return false;
		}
		///22.HST_ANT_DESC_CFG 写天线开关配置状态
		private bool WriteMac_HST_ANT_DESC_CFG(int iPort)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_CFG;
			rspd.MacInvData = (UInt16)iPort;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}

		//读取强度阈值
		private bool ReadMac_HST_RFTC_ANTSENSRESTHRSH()
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_RFTC_ANTSENSRESTHRSH;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_RFTC_ANTSENSRESTHRSH_0x0b12 rap = new Rfid_Packet_Mac_Rigester_HST_RFTC_ANTSENSRESTHRSH_0x0b12();
			// The parsed packet is fetched but no value from it is returned; only success is
			// reported.
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_RFTC_ANTSENSRESTHRSH_0x0b12)connTool.FrameAnalysis;
				return true;
			}
			return false;
		}

		//20.HST_ANT_DESC_PORTDEF
		private bool WriteMac_HST_ANT_DESC_PORTDEF(int iPort)
		{
			MACRegisterSendWritePacketByteData rspd = new MACRegisterSendWritePacketByteData();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_PORTDEF;
			// The port number goes into bytes 0 and 2 with zeros between, so port 3 becomes 03 00
			// 03 00; ports above 255 keep only their low byte.
			rspd.MacInvData = new byte[] { (byte)iPort, 0x00, (byte)iPort, 0x00 };
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		///21.HST_ANT_DESC_DWELL
		private bool WriteMac_HST_ANT_DESC_DWELL(int iDwell)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_DWELL;
			rspd.MacInvData = (UInt16)iDwell;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		///21.HST_ANT_DESC_DWELL
		public bool ReadMac_HST_ANT_DESC_DWELL(out int iDwell)
		{
			// iDwell stays 0 when no reply arrives.
			iDwell = 0;
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_DWELL;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_ANT_DESC_DWELL rap = new Rfid_Packet_Mac_Rigester_HST_ANT_DESC_DWELL();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_ANT_DESC_DWELL)connTool.FrameAnalysis;
				iDwell = rap.iDwell;
				return true;
			}
			return false;
		}

		//23.HST_ANT_DESC_RFPOWER
		private bool WriteMac_HST_ANT_DESC_RFPOWER(int iPower)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_RFPOWER;
			// Power is multiplied by ten before sending, so 30 becomes 300; results above 65535
			// wrap in the UInt16 cast.
			rspd.MacInvData = (UInt16)(iPower * 10);
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		//24.HST_ANT_DESC_INV_CNT
		private bool WriteMac_HST_ANT_DESC_INV_CNT(int iCnt)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_INV_CNT;
			rspd.MacInvData = (UInt16)iCnt;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		///21.HST_ANT_DESC_INV_CNT
		public bool ReadMac_HST_ANT_DESC_INV_CNT(out int iCnt)
		{
			// iCnt stays 0 when no reply arrives.
			iCnt = 0;
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_INV_CNT;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_ANT_DESC_INV_CNT rap = new Rfid_Packet_Mac_Rigester_HST_ANT_DESC_INV_CNT();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_ANT_DESC_INV_CNT)connTool.FrameAnalysis;
				iCnt = rap.iCnt;
				return true;
			}
			return false;
		}

		//25 HST_RFTC_ANTSENSRESTHRSH   天线连接阈
		private bool WriteMac_HST_RFTC_ANTSENSRESTHRSH(int iRftc)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_RFTC_ANTSENSRESTHRSH;
			// Cast to UInt16, so 0x000FFFFF from SetAntennaEnable is sent as 0xFFFF.
			rspd.MacInvData = (UInt16)iRftc;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		//20.HST_RFTC_CURRENT_PROFILE
		public bool ReadMac_HST_RFTC_CURRENT_PROFILE(out int iProfile)
		{
			// iProfile stays 0 when no reply arrives, which SetCurrentLinkProfile passes on as
			// oldprofile.
			iProfile = 0;
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_RFTC_CURRENT_PROFILE;
			Rfid_Packet_Mac_Rigester_HST_RFTC_CURRENT_PROFILE rap = new Rfid_Packet_Mac_Rigester_HST_RFTC_CURRENT_PROFILE();
			byte[] packetData = rspd.GetPacketData();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_RFTC_CURRENT_PROFILE)connTool.FrameAnalysis;
				iProfile = rap.CurrentProfile;
				return true;
			}
			return false;
		}

		///<summary>
		/// 写入RFTC链路的属性参数
		///</summary>
		private bool WriteMac_HST_CMD(int iCmd)
		{
			// Writes a command code to HST_CMD and waits for a command reply; the result is
			// SendData's answer for that reply packet.
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_CMD;
			rspd.MacInvData = (UInt16)iCmd;
			Rfid_Packet_Mac_Rigester_HST_CMD_0xf000 rap = new Rfid_Packet_Mac_Rigester_HST_CMD_0xf000();
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData, rap);
		}
		//Mac_MAC_ERROR(0x0005)
		private bool ReadMac_MAC_ERROR(out string macErr)
		{
			// The message starts as the no-reply text, so a missing reply counts as an error and
			// is raised. Only a reply code of "0000" clears it, and only then is true returned.
			macErr = "数据无返回";
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.MAC_ERROR;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_MAC_ERROR_0x0005 rap = new Rfid_Packet_Mac_Rigester_MAC_ERROR_0x0005();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_MAC_ERROR_0x0005)connTool.FrameAnalysis;
				macErr = rap.strMacError;
				if (macErr == "0000")
					macErr = "";
			}
			if (macErr != "" && OnReaderOperationError != null)
				OnReaderOperationError(macErr);
			return (macErr == "");
		}
		//30Mac_MAC_LAST_ERROR(0x0006)
		private bool ReadMac_MAC_LAST_ERROR()
		{
			// Same as ReadMac_MAC_ERROR but for the last-error register. The message starts empty
			// here, so a missing reply returns true.
			string macErrLast = "";
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.MAC_LAST_ERROR;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_MAC_LAST_ERROR_0x0006 rap = new Rfid_Packet_Mac_Rigester_MAC_LAST_ERROR_0x0006();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_MAC_LAST_ERROR_0x0006)connTool.FrameAnalysis;
				macErrLast = rap.strMacLastError;
				if (macErrLast == "0000")
					macErrLast = "";
			}
			if (macErrLast != "" && OnReaderOperationError != null)
				OnReaderOperationError(macErrLast);
			return (macErrLast == "");
		}
		public bool TestControlCwOff(out string errCode)
		{
			// Tries up to three sends. The first reply that parses ends the loop with its error
			// code and success flag. If all three fail, errCode keeps the no-reply text and false
			// is returned.
			errCode = "数据无返回";
			MACRegisterSendWritePacket mspd = new MACRegisterSendWritePacket();
			mspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			mspd.RegisterAddress = MacRigesterDef.HST_CMD;
			mspd.MacInvData = (ushort)MacCommandDef.CMD_CWOFF;//0x0018;
			byte[] packetData = mspd.GetPacketData();
			Rfid_Packet_TestControl_CwOnOrOff rw = new Rfid_Packet_TestControl_CwOnOrOff();
			for (int i = 0; i < 3; i++)
			{
				if (connTool.SendData(packetData, rw))
				{
					rw = (Rfid_Packet_TestControl_CwOnOrOff)connTool.FrameAnalysis;
					errCode = rw.ErrCode;
					return rw.bWriteSuccess;
				}
			}
			return false;
		}
		public bool TestControlCwOn(out string errCode)
		{
			// Same three-try pattern as TestControlCwOff, with CMD_CWON.
			errCode = "数据无返回";
			MACRegisterSendWritePacket mspd = new MACRegisterSendWritePacket();
			mspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			mspd.RegisterAddress = MacRigesterDef.HST_CMD;
			mspd.MacInvData = (ushort)MacCommandDef.CMD_CWON;//0x0017;
			byte[] packetData = mspd.GetPacketData();
			Rfid_Packet_TestControl_CwOnOrOff rw = new Rfid_Packet_TestControl_CwOnOrOff();
			for (int i = 0; i < 3; i++)
			{
				if (connTool.SendData(packetData, rw))
				{
					rw = (Rfid_Packet_TestControl_CwOnOrOff)connTool.FrameAnalysis;
					errCode = rw.ErrCode;
					return rw.bWriteSuccess;
				}
			}
			return false;
		}

		//20.HST_ANT_DESC_RFPOWER
		public bool ReadMac_HST_ANT_DESC_RFPOWER(out int iPower)
		{
			// iPower is whatever the reply packet parsed; it stays 0 without a reply.
			iPower = 0;
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_ANT_DESC_RFPOWER;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_ANT_DESC_RFPOWER rap = new Rfid_Packet_Mac_Rigester_HST_ANT_DESC_RFPOWER();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_ANT_DESC_RFPOWER)connTool.FrameAnalysis;
				iPower = rap.iPower;
				return true;
			}
			return false;
		}
		#endregion

		#region OemData
		/// <summary>
		/// 读取OEM存储区内的数据
		/// </summary>
		/// <param name="oemAddr"></param>
		/// <param name="oemData"></param>
		/// <param name="macErr"></param>
		/// <returns></returns>
		public bool ReadOemData(string oemAddr, out string oemData, out string macErr)
		{
			// Two steps: the address goes to HST_OEM_ADDR, then CMD_RDOEM is issued and its reply
			// carries the data and error code.
			oemData = "";
			macErr = "";
			if (!WriteOemAddr(oemAddr))
				return false;
			return ReadOemData_0x03(out oemData, out macErr);
		}
		//第一步，写OEM地址
		private bool WriteOemAddr(string oemAddr)
		{
			MACRegisterSendWritePacketByteData mspd = new MACRegisterSendWritePacketByteData();
			mspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			mspd.RegisterAddress = MacRigesterDef.HST_OEM_ADDR;
			// The address is padded on the right to eight characters, so "A4" becomes "A4000000"
			// before String2ByteCode converts it.
			mspd.MacInvData = GlobalParm.String2ByteCode(oemAddr.PadRight(8, '0'));
			byte[] packetData = mspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		//第二步，0x03读OEM数据
		private bool ReadOemData_0x03(out string oemReadData, out string macErr)
		{
			oemReadData = "";
			macErr = "";
			MACRegisterSendWritePacket mspd = new MACRegisterSendWritePacket();
			mspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			mspd.RegisterAddress = MacRigesterDef.HST_CMD;
			mspd.MacInvData = (ushort)MacCommandDef.CMD_RDOEM;// 0x0003;
			byte[] packetData = mspd.GetPacketData();
			Rfid_Packet_Oem_Read_0x03 rw = new Rfid_Packet_Oem_Read_0x03();
			// Success comes from the reply's IsReadSuccess; without a reply, macErr gets the
			// no-reply text.
			if (connTool.SendData(packetData, rw))
			{
				rw = (Rfid_Packet_Oem_Read_0x03)connTool.FrameAnalysis;
				oemReadData = rw.ReadData;
				macErr = rw.ErrCode;
				return rw.IsReadSuccess;
			}
			macErr = "数据无返回";
			return false;
		}

		public bool SetOemData(string oemAddr, string oemData, out string macErr)
		{
			// Address and data are each written three times in a row, and a failed write stops
			// everything at once. CMD_WROEM is then issued and its reply decides the result.
			macErr = "";
			for (int i = 0; i < 3; i++)
			{
				if (!WriteOemAddr(oemAddr))
					return false;
			}
			for (int i = 0; i < 3; i++)
			{
				if (!WriteOemData_0x0501(oemData))
					return false;
			}
			return ReadOemData_0x02(out macErr);
		}
		//写Oem数据
		private bool WriteOemData_0x0501(string oemdata)
		{
			MACRegisterSendWritePacketByteData mspd = new MACRegisterSendWritePacketByteData();
			mspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			mspd.RegisterAddress = MacRigesterDef.HST_OEM_DATA;
			// The data is padded on the left to eight characters, unlike the address in
			// WriteOemAddr, which is padded on the right.
			mspd.MacInvData = GlobalParm.String2ByteCode_S(oemdata.PadLeft(8, '0'));
			byte[] packetData = mspd.GetPacketData();
			return connTool.SendData(packetData);
		}

		private bool ReadOemData_0x02(out string macErr)
		{
			macErr = "";
			// Issues CMD_WROEM and reports the reply's IsWriteSuccess and error code; without a
			// reply, macErr gets the no-reply text.
			MACRegisterSendWritePacket mspd = new MACRegisterSendWritePacket();
			mspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			mspd.RegisterAddress = MacRigesterDef.HST_CMD;
			mspd.MacInvData = (ushort)MacCommandDef.CMD_WROEM;//0x0002
			byte[] packetData = mspd.GetPacketData();
			Rfid_Packet_Oem_Read_0x02 rw = new Rfid_Packet_Oem_Read_0x02();
			if (connTool.SendData(packetData, rw))
			{
				rw = (Rfid_Packet_Oem_Read_0x02)connTool.FrameAnalysis;
				macErr = rw.ErrCode;
				return rw.IsWriteSuccess;
			}
			macErr = "数据无返回";
			return false;
		}
		#endregion

		#region 日志
		public void WriteLog(string msg)
		{
			// Passes the message to the Log from the statically imported LogFile, at Info level.
			Log.Info(msg);
		}
		#endregion


		private bool Read_Mac_HST_INV_CFG()
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_CFG;
			Rfid_Packet_Mac_Rigester_HST_INV_CFG rap = new Rfid_Packet_Mac_Rigester_HST_INV_CFG();
			byte[] packetData = rspd.GetPacketData();
			// Only whether a reply parsed matters; the register value is not taken.
			if (connTool.SendData(packetData, rap))
			{
				return true;
			}
			return false;
		}
		//写模式相关寄存器 
		private bool Write_Mac_HST_INV_Data_0x09(byte[] byteAddress, int iData)
		{
			// General 16-bit register write, used for several inventory registers; iData is cast
			// to UInt16.
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = byteAddress;
			rspd.MacInvData = (UInt16)iData;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		private bool WriteMac_HST_TAGMSK_DATA_ByInt(byte[] bRegAdd, int iData)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = bRegAdd;
			rspd.MacInvData = (UInt16)iData;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		private bool WriteMac_HST_TAGMSK_DATA_ByByte(byte[] bRegAdd, byte[] bData)
		{
			// Writes raw bytes to any register address with no cast, used for mask,
			// post-singulation and write-data chunks.
			MACRegisterSendWritePacketByteData rspd = new MACRegisterSendWritePacketByteData();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = bRegAdd;
			rspd.MacInvData = bData;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}


		/// <summary>
		/// 发送销毁标签指令
		/// </summary>
		/// <param name="strKillData"></param>
		/// <param name="errCode"></param>
		/// <returns></returns>
		private bool WriteTagDataCMD_18K6CKILL(string strKillData, out string errCode)
		{
			// Sends CMD_18K6CKILL through the tag-operation path. Success and error code come from
			// the kill reply; without a reply, false is returned and errCode stays empty.
			errCode = "";
			MACRegisterSendWritePacket packet = new MACRegisterSendWritePacket();//写操作
			packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			packet.RegisterAddress = MacRigesterDef.HST_CMD;
			packet.MacInvData = (ushort)MacCommandDef.CMD_18K6CKILL;
			byte[] bData = packet.GetPacketData();
			Rfid_Packet_18K6C_Kill rpw = new Rfid_Packet_18K6C_Kill();
			rpw.strKillData = strKillData;
			if (connTool.SendOtherTagOperation(bData, rpw))
			{
				rpw = (Rfid_Packet_18K6C_Kill)connTool.FrameAnalysis;
				errCode = rpw.ErrCode;
				return rpw.bKillSuccess;
			}
			else
			{
				return false;
			}
		}
		private bool WriteTagDataCMD_18K6ReadEPC()
		{
			// The inventory command code goes in the first of four data bytes, followed by zeros.
			MACRegisterSendWritePacketByteData packet = new MACRegisterSendWritePacketByteData();//写操作
			packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			packet.RegisterAddress = MacRigesterDef.HST_CMD;
			packet.MacInvData = new byte[] { (byte)MacCommandDef.CMD_18K6CINV, 0x00, 0x00, 0x00 };
			byte[] bData = packet.GetPacketData();
			return connTool.SendData(bData);
		}
		/// <summary>
		/// --- 获取当前目录下的文件列表
		/// </summary>
		/// <returns></returns>
		public string[] GetReaderAreaList(string strDir)
		{
			// Lists files in a subfolder of the current working directory and returns the ".txt"
			// names without the extension; a missing folder throws DirectoryNotFoundException. The
			// result has one slot per file, so slots for other files stay null. Replace removes
			// every ".txt" in the name, so "a.txt.b.txt" gives "a.b".
			string strLastFolder = System.IO.Directory.GetCurrentDirectory() + "\\" + strDir;
			string[] tempFileList = System.IO.Directory.GetFiles(strLastFolder);
			string[] strFileList = new string[tempFileList.Length];
			for (int i = 0; i < tempFileList.Length; i++)
			{
				System.IO.FileInfo sfi = new System.IO.FileInfo(tempFileList[i]);
				if (sfi.Extension == ".txt")
				{
					strFileList[i] = sfi.Name.Replace(sfi.Extension, "");
				}
			}
			return strFileList;
		}
		/// <summary>
		/// 写vra
		/// </summary>
		/// <returns></returns>
		public bool WriteOemData(string cmddata, string writedata)
		{
			// Strips a leading "0x" and left-pads to eight hex digits, so "0xA" becomes
			// "0000000A". Longer strings are kept whole. The address and data registers are then
			// written and CMD_WROEM is issued, and that reply decides success.
			if (cmddata.StartsWith("0x"))
				cmddata = cmddata.Substring(2);
			if (cmddata.Length < 8)
				cmddata = cmddata.PadLeft(8, '0');

			if (writedata.StartsWith("0x"))
				writedata = writedata.Substring(2);
			if (writedata.Length < 8)
				writedata = writedata.PadLeft(8, '0');


			byte[] bRegValue;
			bRegValue = GlobalParm.String2ByteCode_S(cmddata);
			if (!WriteOem_DATA_ByByte(MacRigesterDef.HST_OEM_ADDR, bRegValue))
				return false;
			bRegValue = GlobalParm.String2ByteCode_S(writedata);
			if (!WriteOem_DATA_ByByte(MacRigesterDef.HST_OEM_DATA, bRegValue))
				return false;
			if (!WriteMac_HST_CMD((int)MacCommandDef.CMD_WROEM))
				return false;
			return true;
		}



		/// <param name="cmdaddr">命令地址</param>
		/// <param name="cmddata">命令数据</param>
		/// <param name="oemaddr">oem地址</param>
		/// <param name="oemdata">oem数据</param>
		/// <returns></returns>
		public bool WriteOemData(ushort cmdaddr, byte[] oemaddr, ushort cmddata, int oemdata)
		{
			// Performs two OEM writes: first cmdaddr as eight hex digits with the two oemaddr
			// bytes swapped as its data, so {0x34, 0x12} gives "1234", then cmddata with oemdata.
			// A MAC_ERROR check ends it. oemaddr needs at least two elements.
			string strCmdaddr = cmdaddr.ToString("X8");
			byte[] bOemaddrReverse = new byte[2];
			bOemaddrReverse[0] = oemaddr[1];
			bOemaddrReverse[1] = oemaddr[0];
			string strOemaddr = BitConverter.ToString(bOemaddrReverse).Replace("-", "");
			if (!WriteOemData(strCmdaddr, strOemaddr))
			{
				return false;
			}
			strCmdaddr = cmddata.ToString("X8");
			strOemaddr = oemdata.ToString("X8");
			if (!WriteOemData(strCmdaddr, strOemaddr))
			{
				return false;
			}
			string msgErr = "";
			if (!ReadMac_MAC_ERROR(out msgErr))
				return false;
			return true;
		}

		public bool SetConnType(int conntype)
		{
			// The value text is "0x0000000" plus the decimal digits, so 0 to 9 give eight digits;
			// larger values give nine, which WriteOemData keeps without padding.
			string strCmdaddr = "0x0000000A";
			string strOemaddr = "0x0000000" + conntype.ToString();
			return WriteOemData(strCmdaddr, strOemaddr);
		}


		//写寄存器
		private bool WriteOem_DATA_ByByte(byte[] bRegAdd, byte[] bData)
		{
			// Same raw byte write as WriteMac_HST_TAGMSK_DATA_ByByte, used here for the OEM
			// address and data registers.
			MACRegisterSendWritePacketByteData rspd = new MACRegisterSendWritePacketByteData();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = bRegAdd;
			rspd.MacInvData = bData;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		/// <summary>
		/// 重启
		/// </summary>
		/// <returns></returns>
		public bool ResetOem(out string errMsg)
		{
			// Sends the 0x4002 abort control command; errMsg carries its success or failure text.
			if (!SendUartCmdControl_0x4002(out errMsg))
				return false;
			return true;
		}


		/// <summary>
		/// 参数转换读取波特率
		/// </summary>
		/// <returns></returns>
		public bool Convert_ReadBaudRate(out int iBaudRate, out string msgErr)
		{

			// Uses dedicated converter packets rather than MAC register packets. iBaudRate is set
			// only when the reply reports success; otherwise msgErr gets the reply's ErrCode.
			iBaudRate = 0;
			msgErr = "";
			ReadBaudRate rw = new ReadBaudRate();
			byte[] packetData = rw.GetPacketData();
			RecvBaudRate rrw = new RecvBaudRate();
			if (connTool.SendData(packetData, rrw))
			{
				if (rrw.IsReadSuc)
					iBaudRate = rrw.iBaudRate;
				else
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}

		}
		/// <returns>0操作成功  1读取波特率失败  2自动波特率设置失败 3 波特率自动恢复为原来的 4波特率没有恢复需要拆机</returns>
		public int Convert_SetBaudRate(int iBaudRate, string checkBits, string dataBits, string stopBits, out string msgErr)
		{

			// The current rate is read first so it can be restored later. The new rate is stored
			// in OEM address "A4" (up to two tries), then the board is switched (up to two tries).
			// If switching fails, up to three tries switch back to the original rate.
			int iSrcBaudRate = 0;
			bool bSuc = Convert_ReadBaudRate(out iSrcBaudRate, out msgErr);
			if (!bSuc)
			{
				msgErr = "读取波特率失败!";
				return 1;
			}
			string strVra9 = "";
			// 115200 is stored as "0", and any other rate as the hex text of
			// GlobalParm.intTo4Bytes(iBaudRate).
			if (iBaudRate == 115200)//恢复出厂值
				strVra9 = "0";
			else
			{
				byte[] bBaudRate = GlobalParm.intTo4Bytes(iBaudRate);
				// BitConverter.ToString produces "XX-XX-XX-XX"; dropping the dashes leaves eight
				// hex digits in the byte order intTo4Bytes produced.
				strVra9 = BitConverter.ToString(bBaudRate).Replace("-", "");
			}
			for (int i = 0; i < 2; i++)
			{
				bSuc = SetOemData("A4", strVra9, out msgErr);
				if (bSuc)
					break;
			}
			if (!bSuc)
			{
				msgErr = "波特率设置失败!";
				return 2;
			}
			for (int i = 0; i < 2; i++)
			{

				bSuc = Convert_setChangeBoardBaudRate(iBaudRate, checkBits, dataBits, stopBits, out msgErr);

				if (bSuc)
				{
					msgErr = "设置波特率成功!";
					return 0;
				}
			}

			// Reached only after both switch attempts failed; success here returns 3, not 0.
			for (int i = 0; i < 3; i++)
			{
				bSuc = Convert_setChangeBoardBaudRate(iSrcBaudRate, checkBits, dataBits, stopBits, out msgErr);
				if (bSuc)
				{
					msgErr = "波特率恢复成功!";
					return 3;
				}
			}
			msgErr = "波特率没有恢复成功，则需要拆机!";
			return 4;

		}


		/// <param name="iBaudRate"></param>
		/// <param name="msgErr"></param>
		/// <returns></returns>
		private bool Convert_setChangeBoardBaudRate(int iBaudRate, string checkBits, string dataBits, string stopBits, out string msgErr)
		{

			// Parity, data bits and stop bits are copied as given into the SetBaudRate packet;
			// ErrCode is taken only from a negative reply.
			msgErr = "";
			SetBaudRate rw = new SetBaudRate(iBaudRate);
			rw.checkBits = checkBits;
			rw.dataBits = dataBits;
			rw.stopBits = stopBits;
			byte[] packetData = rw.GetPacketData();
			RecvSetBaudRate rrw = new RecvSetBaudRate();
			if (connTool.SendData(packetData, rrw))
			{
				if (!rrw.IsReadSuc)
				{
					msgErr = rrw.ErrCode;
				}
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}

		}

		/// <summary>
		/// 参数转换控制
		/// </summary>
		/// <returns></returns>
		public bool Convert_SetLightStatus(string strStatus, out string msgErr)
		{
			// Same send-and-parse pattern as the other Convert_ methods: no reply gives the
			// no-reply text, and a negative reply gives the reply's ErrCode.
			msgErr = "";
			SetLightStatus rw = new SetLightStatus(strStatus);
			byte[] packetData = rw.GetPacketData();
			RecvSetLightStatus rrw = new RecvSetLightStatus();
			if (connTool.SendData(packetData, rrw))
			{
				if (!rrw.IsReadSuc)
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}

		}

		/// <summary>
		/// 参数转换读取IP地址
		/// </summary>
		/// <returns></returns>
		public bool Convert_ReadIpAddress(out string sIpAddress, out string msgErr)
		{

			sIpAddress = "";
			msgErr = "";
			ReadIpAddress rw = new ReadIpAddress();
			byte[] packetData = rw.GetPacketData();
			RecvIpAddress rrw = new RecvIpAddress();
			// sIpAddress is set only on a successful reply, and stays empty otherwise.
			if (connTool.SendData(packetData, rrw))
			{
				if (rrw.IsReadSuc)
					sIpAddress = rrw.sIpAddress;
				else
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}

		}


		/// <summary>
		/// 参数转换设置IP地址
		/// </summary>
		/// <returns></returns>
		public bool Convert_SetIpAddress(string sIpAddress, out string msgErr)
		{
			msgErr = "";
			SetIpAddress rw = new SetIpAddress(sIpAddress);
			byte[] packetData = rw.GetPacketData();
			RecvSetIpAddress rrw = new RecvSetIpAddress();
			if (connTool.SendData(packetData, rrw))
			{
				if (!rrw.IsReadSuc)
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}
		}


		/// <summary>
		/// 参数转换读取设备名称
		/// </summary>
		/// <returns></returns>
		public bool Convert_ReadReaderVer(out string sReaderVer, out string msgErr)
		{
			sReaderVer = "";
			msgErr = "";
			ReadReaderVer rw = new ReadReaderVer();
			byte[] packetData = rw.GetPacketData();
			RecvReaderVer rrw = new RecvReaderVer();
			if (connTool.SendData(packetData, rrw))
			{
				if (rrw.IsReadSuc)
					sReaderVer = rrw.sReaderVer;
				else
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}


		}


		/// <summary>
		/// 参数转换设置名称
		/// </summary>
		/// <returns></returns>
		public bool Convert_SetReaderVer(string strReaderVer, out string msgErr)
		{
			msgErr = "";
			SetReaderVer rw = new SetReaderVer(strReaderVer);
			byte[] packetData = rw.GetPacketData();
			RecvReaderVer rrw = new RecvReaderVer();
			// The reply is parsed with RecvReaderVer, the same reply type Convert_ReadReaderVer
			// uses.
			if (connTool.SendData(packetData, rrw))
			{
				if (!rrw.IsReadSuc)
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}


		}



		/// <summary>
		/// 参数转换设置MAC
		/// </summary>
		/// <returns></returns>
		public bool Convert_SetMacAddress(string strMacAddress, out string msgErr)
		{
			msgErr = "";
			SetMacAddress rw = new SetMacAddress(strMacAddress);
			byte[] packetData = rw.GetPacketData();
			RecvSetMacAddress rrw = new RecvSetMacAddress();
			if (connTool.SendData(packetData, rrw))
			{
				if (!rrw.IsReadSuc)
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}



		}



		/// <summary>
		/// 参数转换读取Mac
		/// </summary>
		/// <returns></returns>
		public bool Convert_ReadReaderMac(out string sReaderMac, out string msgErr)
		{
			sReaderMac = "";
			msgErr = "";
			ReadMacAddress rw = new ReadMacAddress();
			byte[] packetData = rw.GetPacketData();
			RecvMacAddress rrw = new RecvMacAddress();
			if (connTool.SendData(packetData, rrw))
			{
				if (rrw.IsReadSuc)
					sReaderMac = rrw.sMacAddress;
				else
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}

		}


		/// <summary>
		/// 参数转换设置port
		/// </summary>
		/// <returns></returns>
		public bool Convert_SetIpPort(string strIpPort, out string msgErr)
		{
			msgErr = "";
			SetIpPort rw = new SetIpPort(strIpPort);
			byte[] packetData = rw.GetPacketData();
			RecvSetIpPort rrw = new RecvSetIpPort();
			if (connTool.SendData(packetData, rrw))
			{
				if (!rrw.IsReadSuc)
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}


		}


		/// <summary>
		/// 参数转换读取端口
		/// </summary>
		/// <returns></returns>
		public bool Convert_ReadReaderPort(out string sReaderPort, out string msgErr)
		{
			sReaderPort = "";
			msgErr = "";
			ReadIpPort rw = new ReadIpPort();
			byte[] packetData = rw.GetPacketData();
			RecvIpPort rrw = new RecvIpPort();
			if (connTool.SendData(packetData, rrw))
			{
				if (rrw.IsReadSuc)
					sReaderPort = rrw.strIpPort;
				else
					msgErr = rrw.ErrCode;
				return rrw.IsReadSuc;
			}
			else
			{
				msgErr = "数据无返回";
				return false;
			}

		}
		#region -----------提速-----------------
		public int RaiseTagReadSpeedByTCP()
		{
			try
			{
				// Returns 4 when no local address contains the fixed subnet text, and 3 when no
				// registry interface lists that address. It returns 1 when TcpAckFrequency is
				// already 1, 0 after setting it when absent or 0, and 2 after setting it from
				// another value. Any exception, such as missing registry write rights, also
				// returns 0, so 0 alone does not prove a change.
				IPHostEntry iphostEntry = Dns.GetHostEntry(Dns.GetHostName());
				IPAddress ip = null;
				bool isHaveFind = false;
				for (int i = 0; i < iphostEntry.AddressList.Length; i++)
				{
					ip = iphostEntry.AddressList[i];
					if (ip.ToString().Contains("192.168.1"))
					{
						isHaveFind = true;
						break;
					}
				}
				if (!isHaveFind)
					return 4;
				// Addresses are compared as numbers from GlobalParm.IPToUint, not as text.
				uint iIp = GlobalParm.IPToUint(ip.ToString());
				// The interface list is opened read-only; only the matching interface is reopened
				// writable below.
				RegistryKey systree = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\Tcpip\Parameters\Interfaces", RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.ExecuteKey);
				int result = 3;// 表示的是没有按照过滤IP查询到网卡
				foreach (string name in systree.GetSubKeyNames())
				{
					RegistryKey subtree = systree.OpenSubKey(name);
					string[] values = subtree.GetValue("IPAddress") as string[];
					if (values == null)
					{
						continue;
					}
					for (int i = 0; i < values.Length; i++)
					{
						uint sValue = GlobalParm.IPToUint(values[i]);
						if (iIp == sValue)
						{
							RegistryKey keyPeer = systree.OpenSubKey(name, true);
							// TcpAckFrequency is the standard Windows per-interface TCP setting,
							// and a value of 1 makes the stack acknowledge every segment instead
							// of delaying acknowledgements.
							object ackFrequency = keyPeer.GetValue("TcpAckFrequency");
							int iAckFrequency = 0;
							// int.Parse runs on the value's text; non-numeric text throws and the
							// outer catch returns 0.
							if (ackFrequency != null)
								iAckFrequency = int.Parse(ackFrequency.ToString());

							switch (iAckFrequency)
							{

								case 0:
									result = 0;
									keyPeer.SetValue("TcpAckFrequency", 001, RegistryValueKind.DWord);
									break;
								case 1://已经修改
									result = 1;
									break;
								default:
									result = 2;
									keyPeer.SetValue("TcpAckFrequency", 001, RegistryValueKind.DWord);
									break;

							}
							// The first interface holding the address decides the result; later
							// interfaces are not checked.
							return result;
						}
					}
				}
				return result;
			}
			catch
			{
				return 0;
			}

		}
		#endregion


		#region --------------------算法读写--------------
		/// <summary>
		/// 读算法
		/// </summary>
		/// <returns></returns>
		public bool AlgorithmRead_ActiveAlgorith(out int ActiveAlgorith)
		{
			// AlgorithmGet_HST_INV_CFG returns 9 when no reply arrives, so 9 means failure here; a
			// parsed value of 9 is reported as failure too.
			ActiveAlgorith = AlgorithmGet_HST_INV_CFG();
			if (ActiveAlgorith == 9)
				return false;
			return true;
		}
		public bool AlgorithmRead_Setting(int ActiveAlgorith,
										  out int iTarget, out int iSession, out int iSel,
										  out int startQ, out int maxQ, out int minQ, out int tmult,
										  out int tryCount, out bool bToggleTarget
										  , out bool bRunTillZero, out string macErr)
		{
			// All outputs start at zero or false so they are defined on early return.
			// ActiveAlgorith is written to inventory config and select before query config is
			// read. Config is then checked again, the algorithm is selected again, and the
			// parameter registers are read, with MAC checks after the first write and at the end.
			macErr = "";
			iTarget = 0;
			iSession = 0;
			iSel = 0;
			startQ = 0;
			maxQ = 0;
			minQ = 0;
			tmult = 0;
			tryCount = 0;
			bToggleTarget = false;
			bRunTillZero = false;
			if (!AlgorithmSet_HST_INV_CFG(ActiveAlgorith))
				return false;
			if (!ReadMac_MAC_ERROR(out macErr))
				return false;
			if (!AlgorithmSet_HST_INV_SEL(ActiveAlgorith))
				return false;
			if (!AlgorithmGet_HST_QUERY_CFG(out iTarget, out iSession, out iSel))
				return false;
			// The reader is read one higher than callers see, and AlgorithmWrite_Setting adds 1
			// back, so a register value of 2 is reported as 1 and written back as 2.
			iSel = iSel - 1;
			if (AlgorithmGet_HST_INV_CFG() == 9)
				return false;
			if (!AlgorithmSet_HST_INV_SEL(ActiveAlgorith))
				return false;
			if (!AlgorithmGet_HST_INV_ALG_PARM_0(out startQ, out maxQ, out minQ, out tmult))
				return false;
			if (!AlgorithmGet_HST_INV_ALG_PARM_1(out tryCount))
				return false;
			if (!AlgorithmGet_HST_INV_ALG_PARM_2(out bToggleTarget, out bRunTillZero))
				return false;
			if (!ReadMac_MAC_ERROR(out macErr))
				return false;
			return true;
		}
		public bool AlgorithmWrite_Setting(int ActiveAlgorith,
			int iSel, int iSession, int iTarget, int iStartQ, int iMaxQ,
			int MinQ, int iTmult, int iTryCount, bool bToggleTarget, bool bRunTillZero)
		{
			// Undoes the minus one from AlgorithmRead_Setting; query config is written before the
			// algorithm is selected.
			iSel = iSel + 1;
			if (!AlgorithmSet_HST_QUERY_CFG(iSel, iSession, iTarget))
				return false;
			if (!AlgorithmSet_HST_INV_CFG(ActiveAlgorith))
				return false;
			if (!AlgorithmSet_HST_INV_SEL(ActiveAlgorith))
				return false;
			if (!AlgorithmSet_HST_INV_ALG_PARM_0(iStartQ, iMaxQ, MinQ, iTmult))
				return false;
			if (!AlgorithmSet_HST_INV_ALG_PARM_1(iTryCount))
				return false;
			if (!AlgorithmSet_HST_INV_ALG_PARM_2(bToggleTarget, bRunTillZero))
				return false;
			if (!AlgorithmSet_HST_INV_ALG_PARM_3())
				return false;
			return true;
		}
		private bool AlgorithmGet_HST_QUERY_CFG(out int iTarget, out int iSession, out int iSel)
		{
			iTarget = 0; iSession = 0; iSel = 0;
			// A reverse read packet; all the algorithm getters use this type.
			MACRegisterSendReadPacketReverse rspd = new MACRegisterSendReadPacketReverse();
			rspd.RegisterAddress = MacRigesterDef.HST_QUERY_CFG;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_QUERY_CFG_0x0009 rap = new Rfid_Packet_Mac_Rigester_HST_QUERY_CFG_0x0009();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_QUERY_CFG_0x0009)connTool.FrameAnalysis;
				iTarget = rap.iTarget;
				iSession = rap.iSession;
				iSel = rap.iSel;
				return true;
			}
			else
				return false;
		}
		private bool AlgorithmSet_HST_QUERY_CFG(int iSel, int iSession, int iTarget)
		{
			MACRegisterSendWritePacketByteDataReverse rspd = new MACRegisterSendWritePacketByteDataReverse();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_QUERY_CFG;
			rspd.MacInvData = progressHstQueryCfgData(iTarget, iSession, iSel);
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		/// <summary>
		/// Builds the first byte as sel low bit, session (2 bits), target (1 bit), then four zero
		/// bits; sel's high bit goes to bData[1]. For example, sel 2, session 1, target 0 gives
		/// "00100000" = 0x20 and bData[1] = 1. Target must be 0 or 1 and session 0-3, or the string
		/// grows past 8 bits and Convert.ToByte throws.
		/// </summary>
		private byte[] progressHstQueryCfgData(int iTarget, int iSession, int iSel)
		{
			byte[] bData = new byte[4];
			string strTarget = Convert.ToString(iTarget, 2);
			string strSession = Convert.ToString(iSession, 2).PadLeft(2, '0');
			string strSel = Convert.ToString(iSel, 2);
			string strHstQuery = "";
			if (strSel.Length > 1)
				bData[1] = 0x01;
			strHstQuery = strSel[strSel.Length - 1] + strSession + strTarget + "0000";
			bData[0] = Convert.ToByte(strHstQuery, 2);//只有HST_QUERY_CFG的寄存器需要这种奇怪的编码
			return bData;
		}
		/// <summary>
		/// 0x0109设置默认Profile 测试算法不需要该项
		/// </summary>
		private bool AlgorithmSet_HST_INV_CFG(int iAlgorithm)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_CFG;
			rspd.MacInvData = (UInt16)iAlgorithm;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		/// <summary>
		/// 0x009读取默认Profile
		/// </summary>
		/// <returns></returns>
		private int AlgorithmGet_HST_INV_CFG()
		{
			// Returns 9 when no reply arrives; callers treat 9 as failure.
			MACRegisterSendReadPacketReverse rspd = new MACRegisterSendReadPacketReverse();
			rspd.RegisterAddress = MacRigesterDef.HST_INV_CFG;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_INV_CFG rap = new Rfid_Packet_Mac_Rigester_HST_INV_CFG();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_INV_CFG)connTool.FrameAnalysis;
				return rap.inv_algo;
			}
			return 9;
		}
		/// <summary>
		/// 选择读算法
		/// </summary>
		private bool AlgorithmSet_HST_INV_SEL(int iAlgorithm)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_SEL;
			rspd.MacInvData = (UInt16)iAlgorithm;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		/// <summary>
		/// 0x0309
		/// </summary>
		/// <param name="iStartQ"></param>
		/// <param name="iMaxQ"></param>
		/// <param name="iMinQ"></param>
		/// <param name="iTmult"></param>
		/// <returns></returns>
		private bool AlgorithmSet_HST_INV_ALG_PARM_0(int iStartQ, int iMaxQ, int iMinQ, int iTmult)
		{
			MACRegisterSendWritePacketByteDataReverse rspd = new MACRegisterSendWritePacketByteDataReverse();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_ALG_PARM_0;
			rspd.MacInvData = progressHstInvAlgParm0(iStartQ, iMaxQ, iMinQ, iTmult);
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		private byte[] progressHstInvAlgParm0(int iStartQ, int iMaxQ, int iMinQ, int iTmult)
		{
			// Byte 0 holds maxQ in its high nibble and startQ in its low nibble. Byte 1 holds
			// tmult's low nibble above minQ, and byte 2 holds tmult's high nibble. For example,
			// startQ 4, maxQ 15, minQ 0, tmult 4 give F4 40 00. Values wider than their fields
			// lengthen the binary text and can make Convert.ToByte throw.
			byte[] bData = new byte[4];
			string strStartQ = Convert.ToString(iStartQ, 2).PadLeft(4, '0');
			string strMaxQ = Convert.ToString(iMaxQ, 2).PadLeft(4, '0');
			string strMinQ = Convert.ToString(iMinQ, 2).PadLeft(4, '0');
			string strTmult = Convert.ToString(iTmult, 2).PadLeft(8, '0');
			bData[0] = Convert.ToByte(strMaxQ + strStartQ, 2);
			// Takes the low four binary digits of tmult and puts them above the four minQ bits.
			bData[1] = Convert.ToByte(strTmult.Substring(4) + strMinQ, 2);
			bData[2] = Convert.ToByte(strTmult.Substring(0, 4), 2);
			return bData;
		}
		private bool AlgorithmGet_HST_INV_ALG_PARM_0(out int startQ, out int maxQ, out int minQ, out int tmult)
		{
			startQ = 0; maxQ = 0; minQ = 0; tmult = 0;
			MACRegisterSendReadPacketReverse rspd = new MACRegisterSendReadPacketReverse();
			rspd.RegisterAddress = MacRigesterDef.HST_INV_ALG_PARM_0;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_0_0x0309 rap = new Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_0_0x0309();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_0_0x0309)connTool.FrameAnalysis;
				startQ = rap.iStartQ;
				maxQ = rap.iMaxQ;
				minQ = rap.iMinQ;
				tmult = rap.iTmult;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 0x0409
		/// </summary>
		/// <param name="iTryCount"></param>
		/// <returns></returns>
		private bool AlgorithmSet_HST_INV_ALG_PARM_1(int iTryCount)
		{
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_ALG_PARM_1;
			rspd.MacInvData = (UInt16)iTryCount;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		private bool AlgorithmGet_HST_INV_ALG_PARM_1(out int tryCount)
		{
			tryCount = 0;
			MACRegisterSendReadPacketReverse rspd = new MACRegisterSendReadPacketReverse();
			rspd.RegisterAddress = MacRigesterDef.HST_INV_ALG_PARM_1;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_1_0x0409 rap = new Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_1_0x0409();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_1_0x0409)connTool.FrameAnalysis;
				tryCount = rap.iTryCount;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 0x0509
		/// </summary>
		/// <param name="bToggleTarget"></param>
		/// <param name="bRunTillZero"></param>
		/// <returns></returns>
		private bool AlgorithmSet_HST_INV_ALG_PARM_2(bool bToggleTarget, bool bRunTillZero)
		{
			MACRegisterSendWritePacketByteDataReverse rspd = new MACRegisterSendWritePacketByteDataReverse();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_ALG_PARM_2;
			rspd.MacInvData = progressHstInvAlgParm2(bToggleTarget, bRunTillZero);
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		private byte[] progressHstInvAlgParm2(bool bToggleTarget, bool bRunTillZero)
		{
			// Byte 0 carries toggle in bit 0 and run-till-zero in bit 1, so both true gives 0x03;
			// the other bytes stay 0.
			byte[] bData = new byte[4];
			string strToggle = bToggleTarget ? "1" : "0";
			string strRunTo = bRunTillZero ? "1" : "0";
			string strTotalToggle = strRunTo + strToggle;
			strTotalToggle = strTotalToggle.PadLeft(8, '0');
			bData[0] = Convert.ToByte(strTotalToggle, 2);
			return bData;
		}
		private bool AlgorithmGet_HST_INV_ALG_PARM_2(out bool bToggleTarget, out bool bRunTillZero)
		{
			bToggleTarget = false;
			bRunTillZero = false;
			MACRegisterSendReadPacketReverse rspd = new MACRegisterSendReadPacketReverse();
			rspd.RegisterAddress = MacRigesterDef.HST_INV_ALG_PARM_2;
			byte[] packetData = rspd.GetPacketData();
			Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_2_0x0509 rap = new Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_2_0x0509();
			if (connTool.SendData(packetData, rap))
			{
				rap = (Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_2_0x0509)connTool.FrameAnalysis;
				bToggleTarget = rap.bToggleTarget;
				bRunTillZero = rap.bRunTillZero;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 0x0609 whether run on all include singulated tags,reserved
		/// </summary>
		/// <returns></returns>
		private bool AlgorithmSet_HST_INV_ALG_PARM_3()
		{
			// Always writes 0.
			MACRegisterSendWritePacket rspd = new MACRegisterSendWritePacket();
			rspd.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
			rspd.RegisterAddress = MacRigesterDef.HST_INV_ALG_PARM_3;
			rspd.MacInvData = 0;
			byte[] packetData = rspd.GetPacketData();
			return connTool.SendData(packetData);
		}
		/// <summary>
		/// 检测当前区域是否有数据
		/// </summary>
		/// <returns></returns>
		public bool CheckIsHaveTagData()
		{
			// Sends a framed EPC read through the connection's presence check, then closes the
			// port whatever the result.
			bool bRet = connTool.CheckIsHaveTagData(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_18K6C_READ), MemoryBank.EPC);
			connTool.Close();
			return bRet;
		}
		#endregion


		#region GetRFID
		//发送RF检测命令读取RFIDADC指 参数
		public int ReadRFADC(out string strErr)
		{
			// Sets engineering-test argument 0 to 0x0b and argument 1 to fixed bytes, runs
			// CMD_ENGTEST, then reads the ADC up to twice, stopping early on a positive value. Any
			// failed step returns 0, so 0 means either failure or a zero reading; strErr then
			// holds any MAC error that caused it.
			int adc = 0;
			strErr = "";
			if (!RegisterWirteHelper.Write_Mac_Register_UshortData(connTool, MacRigesterDef.HST_ENGTEST_ARG0, 0x0b))//设置为第11中模式读取ADC参数
				return 0;
			if (!ReadMac_MAC_ERROR(out strErr))
				return 0;
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG1, new byte[] { 0x00, 0x00, 0x7F, 0x00 }))
				return 0;
			if (!ReadMac_MAC_ERROR(out strErr))
				return 0;
			//发送检测命令
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_ENGTEST), MemoryBank.EPC))
				return 0;
			if (!ReadMac_MAC_ERROR(out strErr))
				return 0;
			//读取ADC
			for (int i = 0; i < 2; i++)
			{
				if (RegisterReadHelper.Read_Mac_Register_ADC(connTool, out adc))
				{
					if(adc>0)
					break;
				}
			}
			return adc;
		}


		//打开关闭射频开关
		public bool EnableTxSetAll(float freq, int power, int gainindex, out string strErr)
		{
			// Each engineering step sets argument 0 and argument 1 and runs CMD_ENGTEST, with a
			// MAC_ERROR check after every write and command; the first failure stops the chain.
			strErr = "";
			//设频率
			int iFre = (int)(freq * 1000);
			byte[] bFre = new byte[4];
			bFre[3] = (byte)(iFre >> 24);
			bFre[2] = (byte)(iFre >> 16);
			bFre[1] = (byte)(iFre >> 8);
			bFre[0] = (byte)(iFre);
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_SET_FREQUENCY_KHZ, bFre))
				return false;
			//检测错误
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			//启用当前设置
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_SET_FREQUENCY_CFG, new byte[] { 01, 01, 00, 00 }))
				return false;
			//检测错误
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_SET_FREQUENCY), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			//输出不为0
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG0, new byte[] { 06, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG1, new byte[] { 00, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_ENGTEST), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			//设置增益状态
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG0, new byte[] { 22, 02, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			// This uses the power parameter, which hides the Power field; its four bytes go to
			// argument 1, least significant first.
			byte[] bPower = new byte[4];
			bPower[3] = (byte)(power >> 24);
			bPower[2] = (byte)(power >> 16);
			bPower[1] = (byte)(power >> 8);
			bPower[0] = (byte)(power);
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG1, bPower))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_ENGTEST), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			//设置增益值
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG0, new byte[] { 22, 05, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			// gainindex is cast to a byte, so only its low eight bits are sent.
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG1, new byte[] { (byte)gainindex, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_ENGTEST), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			//打开经典发射机
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG0, new byte[] { 22, 01, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG1, new byte[] { 00, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_ENGTEST), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			return true;
		}

		public bool EnableTx(out string strErr)
		{
			// Runs the same transmit step as the last block of EnableTxSetAll without setting
			// frequency, power or gain.
			strErr = "";
			//设置增益状态
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG0, new byte[] { 22, 01, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			//设置增益值
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG1, new byte[] { 00, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_ENGTEST), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			return true;
		}

		public bool DisEnableTx(out string strErr)
		{
			// Same sequence as EnableTx, but with 0 instead of 1 in the second byte of argument 0.
			strErr = "";
			//设置增益状态
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG0, new byte[] { 22, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			//设置增益值
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_ENGTEST_ARG1, new byte[] { 00, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_ENGTEST), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			return true;
		}

		//增益校准
		public bool Calibration_Gross_Gains(bool isWriteOem, out string strErr)
		{
			// Calibration control is cleared first. When isWriteOem is set, a nonzero control
			// value is written next. The gross-gain calibration command then runs, with each step
			// MAC-checked.
			strErr = "";
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CALIBRATION_CONTROL, new byte[] { 00, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (isWriteOem)
			{
				if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CALIBRATION_CONTROL, new byte[] { 01, 00, 00, 00 }))
					return false;
				if (!ReadMac_MAC_ERROR(out strErr))
					return false;
			}
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_CALIBRATE_GG), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;

			return true;
		}

		//校准直流偏置
		public bool Calibration_DC_OffSet(bool isWriteOem, out string strErr)
		{
			// Same pattern as the gross-gain calibration, with different control bytes and the
			// DC-offset command.
			strErr = "";
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CALIBRATION_CONTROL, new byte[] { 00, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (isWriteOem)
			{
				if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CALIBRATION_CONTROL, new byte[] { 01, 16, 00, 00 }))
					return false;
				if (!ReadMac_MAC_ERROR(out strErr))
					return false;
			}
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_CALIBRATE_DC_OFFSET), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;

			return true;
		}
		/// 校准PA偏置DAC
		public bool Calibration_PA_Bisa_DAC(bool isWriteOem, out string strErr)
		{
			// Also writes PA bias config 1 before the optional control write, then runs
			// CMD_CALIBRATE_PA_BIAS.
			strErr = "";
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CALIBRATION_CONTROL, new byte[] { 00, 00, 00, 00 }))
				return false; 
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;

			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CAL_PA_BIAS_CONFIG, new byte[] { 01, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (isWriteOem)
			{
				if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CALIBRATION_CONTROL, new byte[] { 00, 16, 00, 00 }))
					return false;
				if (!ReadMac_MAC_ERROR(out strErr))
					return false;
			}
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_CALIBRATE_PA_BIAS), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;

			return true;
		}
		/// 校准PA电流系数
		public bool Calibration_PA_Current_Coefficien(bool isWriteOem, out string strErr)
		{
			// Same as the PA bias DAC method but with config 2 and its own control bytes; both run
			// CMD_CALIBRATE_PA_BIAS.
			strErr = "";
			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CALIBRATION_CONTROL, new byte[] { 00, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;

			if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CAL_PA_BIAS_CONFIG, new byte[] { 02, 00, 00, 00 }))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;
			if (isWriteOem)
			{
				if (!RegisterWirteHelper.MACRegisterWriteBytesData(connTool, MacRigesterDef.HST_CALIBRATION_CONTROL, new byte[] { 00, 32, 00, 00 }))
					return false;
				if (!ReadMac_MAC_ERROR(out strErr))
					return false;
			}
			if (!connTool.CheckAntennaEnable(GlobalParm.WeaveDataFrame(0x00, GlobalParm.CMD_CALIBRATE_PA_BIAS), MemoryBank.EPC))
				return false;
			if (!ReadMac_MAC_ERROR(out strErr))
				return false;

			return true;
		}



		public void CalcLinearFunction(float x1, float y1, float x2, float y2, out string a0hex, out string a1hex)
		{
			// Delegates to GlobalParm.CalcLinearFunction; the two results come back as hex strings
			// through the out parameters.
			GlobalParm.CalcLinearFunction(x1, y1, x2, y2, out a0hex, out a1hex);
		}

		#endregion

	}
}
