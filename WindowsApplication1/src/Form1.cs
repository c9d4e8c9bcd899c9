/*
 * Drives an RFID reader through the static CLReader API and receives its callbacks by implementing
 * IAsynchronousMessage. The user picks a connection type and parameter string and connects, which
 * stores that string as ConnectID, the key for every later call. The read buttons stop any running
 * read, then send GetEPC a parameter built from the antenna check boxes and read-type radio
 * buttons. Tag reports and debug text arrive through OutPutTags and WriteDebugMsg and end up in
 * tb_DebugMsg, which is reached through WriteMessageToTextBox.
 */
using Microsoft.VisualBasic.CompilerServices;
using ClouReaderAPI.ClouInterface;
using ClouReaderAPI.Models;
using ClouReaderAPI;

namespace WindowsApplication1
{

	public partial class Form1 : global::System.Windows.Forms.Form, global::ClouReaderAPI.ClouInterface.IAsynchronousMessage
	{
		private bool IsWriteDebug = true;

		/// <summary>
		/// Once this many lines have been appended, the text box is cleared and counting starts
		/// again from zero.
		/// </summary>
		private const int MAX_DEBUG_MESSAGE = 1000;
		private int nowDebugMessageCount = 0;

		/// <summary>
		/// Holds the trimmed parameter text of the last successful connection. It is null until
		/// then and is passed as the connection key to StopReader, GetEPC and CloseConn.
		/// </summary>
		private string ConnectID;

		private string sReturnString;

		public Form1()
		{
			Load += new global::System.EventHandler(Form1_Load);

			InitializeComponent();
		}

		public delegate void WriteDebug(string msg);

		public void GPIControlMsg(int gpiIndex, int gpiState, int startOrStop)
		{
		}

		public void OutPutTags(Tag_Model tag)
		{
			// Runs whenever the reader reports a tag. The caller may be off the UI thread, which
			// WriteMessageToTextBox handles.
			WriteMessageToTextBox("Antenna" + Conversions.ToString(tag.ANT_NUM) + "--EPC:" + tag.EPC + "" + "  TID:" + tag.TID);
		}

		public void OutPutTagsOver()
		{
		}

		public void PortClosing(string connID)
		{
		}

		public void PortConneting(string connID)
		{
		}

		public void WriteDebugMsg(string msg)
		{
			WriteMessageToTextBox(msg);
		}

		public void WriteLog(string msg)
		{
		}

		private void cb_ConnectType_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			if (cb_ConnectType.SelectedIndex == 0)
				tb_ConnParam.Text = "COM1:115200";
			else if (cb_ConnectType.SelectedIndex == 1)
				tb_ConnParam.Text = "192.168.1.116:9090";
			else if (cb_ConnectType.SelectedIndex == 2)
				tb_ConnParam.Text = "1:COM1:115200";
		}

		public bool ConnectReader()
		{
			bool connected = false;
			// Each combo index maps to one CLReader factory. Any other index leaves connected
			// false, so the method returns false.
			if (cb_ConnectType.SelectedIndex == 0)
				connected = CLReader.CreateSerialConn(tb_ConnParam.Text.Trim(), this);
			else if (cb_ConnectType.SelectedIndex == 1)
				connected = CLReader.CreateTcpConn(tb_ConnParam.Text.Trim(), this);
			else if (cb_ConnectType.SelectedIndex == 2)
				connected = CLReader.Create485Conn(tb_ConnParam.Text.Trim(), this);
			if (connected)
			{
				ConnectID = tb_ConnParam.Text.Trim();
				return true;
			}
			else
				return false;
		}

		private void CloseConnect()
		{
			// Skips the reader calls when no connection was ever made. The reader is stopped
			// before its connection is closed.
			if ((ConnectID ?? "") != "")
			{
				CLReader.RFID_OPTION.StopReader(ConnectID);
				CLReader.CloseConn(ConnectID);
			}
		}

		private void btn_Conncet_Click(object sender, global::System.EventArgs e)
		{
			// The Tag is unset at first and is later set to "0" or "1". Under Visual Basic's loose
			// object comparison, both an unset Tag and "0" compare equal to 0.
			if (Operators.ConditionalCompareObjectEqual(btn_Conncet.Tag, 0, false))
			{
				if (ConnectReader())
				{
					btn_Conncet.Tag = "1";
					btn_Conncet.Text = "Disconnect";
					btn_ReadEPC.Enabled = true;
					btn_ReadTID.Enabled = true;
					btn_Stop.Enabled = true;
				}
				else
				{
					global::System.Windows.Forms.MessageBox.Show("Connect reader failed!");
				}
			}
			else
			{
				CloseConnect();
				btn_Conncet.Tag = "0";
				btn_Conncet.Text = "Connect";
				btn_ReadEPC.Enabled = false;
				btn_ReadTID.Enabled = false;
				btn_Stop.Enabled = false;
			}
		}

		public string GetReadTagParam(string varParam)
		{
			string sRet = "";
			int antMask = 0;
			int readType = -1;
			// Each checked antenna box adds its Tag value (1, 2, 4 or 8) to a bit mask. For
			// example, Ant1 and Ant3 give 5.
			foreach (object control in gb_ReadControl.Controls)
			{
				global::System.Windows.Forms.CheckBox checkbox = control as global::System.Windows.Forms.CheckBox;
				if (checkbox != null && checkbox.Checked)
					antMask += int.Parse(checkbox.Tag.ToString());
			}
			foreach (object control in gb_ReadType.Controls)
			{
				global::System.Windows.Forms.RadioButton radio = control as global::System.Windows.Forms.RadioButton;
				// If no radio button is checked, readType stays -1.
				if (radio != null && radio.Checked)
					readType = byte.Parse(radio.Tag.ToString());
			}
			// With mask 5, Inventory (1) and no extra parameter, this gives "5|1|", which TrimEnd
			// turns into "5|1". With "2,0006", the result is "5|1|2,0006".
			sRet = sRet + antMask + "|" + readType + "|";
			if (!string.IsNullOrEmpty(varParam))
				sRet = sRet + varParam;
			sRet = sRet.TrimEnd('|');
			return sRet;
		}

		public void WriteMessageToTextBox(string msg)
		{
			if (!IsWriteDebug)
				return;
			// On a worker thread, the call goes through BeginInvoke to WriteDebugMsg. That method
			// calls back into this one on the UI thread, where the else branch runs.
			if (tb_DebugMsg.InvokeRequired)
				tb_DebugMsg.BeginInvoke(new WriteDebug(WriteDebugMsg), new object[] {
			msg
		});
			else
			{
				if (nowDebugMessageCount >= MAX_DEBUG_MESSAGE)
				{
					nowDebugMessageCount = 0;
					tb_DebugMsg.Clear();
				}
				tb_DebugMsg.AppendText(msg + global::System.Environment.NewLine);
				global::System.Threading.Interlocked.Increment(ref nowDebugMessageCount);
			}
		}

		private void Form1_Load(object sender, global::System.EventArgs e)
		{
			// Setting the index raises SelectedIndexChanged, which fills tb_ConnParam with the
			// serial default.
			cb_ConnectType.SelectedIndex = 0;
			WriteMessageToTextBox("If you have any questions or Suggestions about API, please contact Valvavio");
			WriteMessageToTextBox("");
			WriteMessageToTextBox("Tips:");
			WriteMessageToTextBox("1. This example only demonstrates how to read and receive tag data through the API. If you need to configure the read parameters, please use the RFID reader demo software.");
			WriteMessageToTextBox(" 2. Select the corresponding connection mode -- connect-- reading EPC or TID");
			WriteMessageToTextBox("");
		}

		private void btn_ReadEPC_Click(object sender, global::System.EventArgs e)
		{
			// Any running read on this connection is stopped before the new GetEPC command is
			// sent.
			CLReader.RFID_OPTION.StopReader(ConnectID);
			sReturnString = CLReader.RFID_OPTION.GetEPC(ConnectID, GetReadTagParam(""));
		}

		private void btn_ReadTID_Click(object sender, global::System.EventArgs e)
		{
			CLReader.RFID_OPTION.StopReader(ConnectID);
			sReturnString = CLReader.RFID_OPTION.GetEPC(ConnectID, GetReadTagParam("2,0006"));
		}

		private void btn_Stop_Click(object sender, global::System.EventArgs e)
		{
			CLReader.RFID_OPTION.StopReader(ConnectID);
		}

		private void gb_Message_Enter(object sender, global::System.EventArgs e)
		{
		}
	}
}
