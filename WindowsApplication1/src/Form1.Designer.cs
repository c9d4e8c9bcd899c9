using WindowsApplication1;

namespace WindowsApplication1
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	partial class Form1 : global::System.Windows.Forms.Form
	{
		//Form 重写 Dispose，以清理组件列表。
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private global::System.ComponentModel.IContainer components;
		
		//注意: 以下过程是 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器修改它。  
		//不要使用代码编辑器修改它。
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btn_Stop = new global::System.Windows.Forms.Button();
			this.btn_ReadTID = new global::System.Windows.Forms.Button();
			this.btn_ReadEPC = new global::System.Windows.Forms.Button();
			this.Label2 = new global::System.Windows.Forms.Label();
			this.Label1 = new global::System.Windows.Forms.Label();
			this.cb_ConnectType = new global::System.Windows.Forms.ComboBox();
			this.btn_Conncet = new global::System.Windows.Forms.Button();
			this.tb_ConnParam = new global::System.Windows.Forms.ComboBox();
			this.gb_ReadControl = new global::System.Windows.Forms.GroupBox();
			this.checkBox4 = new global::System.Windows.Forms.CheckBox();
			this.checkBox3 = new global::System.Windows.Forms.CheckBox();
			this.checkBox2 = new global::System.Windows.Forms.CheckBox();
			this.checkBox1 = new global::System.Windows.Forms.CheckBox();
			this.gb_ReadType = new global::System.Windows.Forms.GroupBox();
			this.rb_Single = new global::System.Windows.Forms.RadioButton();
			this.rb_While = new global::System.Windows.Forms.RadioButton();
			this.gb_Message = new global::System.Windows.Forms.GroupBox();
			this.tb_DebugMsg = new global::System.Windows.Forms.TextBox();
			this.gb_ReadControl.SuspendLayout();
			this.gb_ReadType.SuspendLayout();
			this.gb_Message.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_Stop
			// 
			this.btn_Stop.Enabled = false;
			this.btn_Stop.Location = new global::System.Drawing.Point(202, 106);
			this.btn_Stop.Name = "btn_Stop";
			this.btn_Stop.Size = new global::System.Drawing.Size(75, 23);
			this.btn_Stop.TabIndex = 21;
			this.btn_Stop.Text = "Stop";
			this.btn_Stop.UseVisualStyleBackColor = true;
			// 
			// btn_ReadTID
			// 
			this.btn_ReadTID.Enabled = false;
			this.btn_ReadTID.Location = new global::System.Drawing.Point(115, 106);
			this.btn_ReadTID.Name = "btn_ReadTID";
			this.btn_ReadTID.Size = new global::System.Drawing.Size(75, 23);
			this.btn_ReadTID.TabIndex = 20;
			this.btn_ReadTID.Text = "Read TID";
			this.btn_ReadTID.UseVisualStyleBackColor = true;
			// 
			// btn_ReadEPC
			// 
			this.btn_ReadEPC.Enabled = false;
			this.btn_ReadEPC.Location = new global::System.Drawing.Point(25, 106);
			this.btn_ReadEPC.Name = "btn_ReadEPC";
			this.btn_ReadEPC.Size = new global::System.Drawing.Size(75, 23);
			this.btn_ReadEPC.TabIndex = 19;
			this.btn_ReadEPC.Text = "Read EPC";
			this.btn_ReadEPC.UseVisualStyleBackColor = true;
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new global::System.Drawing.Point(12, 68);
			this.Label2.Name = "Label2";
			this.Label2.Size = new global::System.Drawing.Size(59, 12);
			this.Label2.TabIndex = 18;
			this.Label2.Text = "Parameter";
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new global::System.Drawing.Point(12, 24);
			this.Label1.Name = "Label1";
			this.Label1.Size = new global::System.Drawing.Size(95, 12);
			this.Label1.TabIndex = 17;
			this.Label1.Text = "Connection Type";
			// 
			// cb_ConnectType
			// 
			this.cb_ConnectType.AutoCompleteCustomSource.AddRange(new string[] {
	"串口连接",
	"TCP连接",
	"485连接(串口)"
});
			this.cb_ConnectType.FormattingEnabled = true;
			this.cb_ConnectType.Items.AddRange(new object[] {
	"RS232",
	"TCP",
	"485"
});
			this.cb_ConnectType.Location = new global::System.Drawing.Point(115, 21);
			this.cb_ConnectType.Name = "cb_ConnectType";
			this.cb_ConnectType.Size = new global::System.Drawing.Size(101, 20);
			this.cb_ConnectType.TabIndex = 15;
			// 
			// btn_Conncet
			// 
			this.btn_Conncet.Location = new global::System.Drawing.Point(205, 57);
			this.btn_Conncet.Name = "btn_Conncet";
			this.btn_Conncet.Size = new global::System.Drawing.Size(75, 23);
			this.btn_Conncet.TabIndex = 14;
			this.btn_Conncet.Text = "Connect";
			this.btn_Conncet.UseVisualStyleBackColor = true;
			// 
			// tb_ConnParam
			// 
			this.tb_ConnParam.FormattingEnabled = true;
			this.tb_ConnParam.Items.AddRange(new object[] {
	"COM1:115200",
	"192.168.1.116:9090",
	"1:COM1:115200"
});
			this.tb_ConnParam.Location = new global::System.Drawing.Point(71, 65);
			this.tb_ConnParam.Name = "tb_ConnParam";
			this.tb_ConnParam.Size = new global::System.Drawing.Size(121, 20);
			this.tb_ConnParam.TabIndex = 22;
			// 
			// gb_ReadControl
			// 
			this.gb_ReadControl.Controls.Add(this.checkBox4);
			this.gb_ReadControl.Controls.Add(this.checkBox3);
			this.gb_ReadControl.Controls.Add(this.checkBox2);
			this.gb_ReadControl.Controls.Add(this.checkBox1);
			this.gb_ReadControl.Controls.Add(this.gb_ReadType);
			this.gb_ReadControl.Location = new global::System.Drawing.Point(7, 136);
			this.gb_ReadControl.Name = "gb_ReadControl";
			this.gb_ReadControl.Size = new global::System.Drawing.Size(318, 206);
			this.gb_ReadControl.TabIndex = 23;
			this.gb_ReadControl.TabStop = false;
			this.gb_ReadControl.Text = "Control:";
			// 
			// checkBox4
			// 
			this.checkBox4.AutoSize = true;
			this.checkBox4.Location = new global::System.Drawing.Point(213, 92);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new global::System.Drawing.Size(48, 16);
			this.checkBox4.TabIndex = 45;
			this.checkBox4.Tag = "8";
			this.checkBox4.Text = "Ant4";
			this.checkBox4.UseVisualStyleBackColor = true;
			// 
			// checkBox3
			// 
			this.checkBox3.AutoSize = true;
			this.checkBox3.Location = new global::System.Drawing.Point(158, 92);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new global::System.Drawing.Size(48, 16);
			this.checkBox3.TabIndex = 44;
			this.checkBox3.Tag = "4";
			this.checkBox3.Text = "Ant3";
			this.checkBox3.UseVisualStyleBackColor = true;
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new global::System.Drawing.Point(104, 92);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new global::System.Drawing.Size(48, 16);
			this.checkBox2.TabIndex = 43;
			this.checkBox2.Tag = "2";
			this.checkBox2.Text = "Ant2";
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = global::System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new global::System.Drawing.Point(52, 92);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new global::System.Drawing.Size(48, 16);
			this.checkBox1.TabIndex = 42;
			this.checkBox1.Tag = "1";
			this.checkBox1.Text = "Ant1";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// gb_ReadType
			// 
			this.gb_ReadType.Controls.Add(this.rb_Single);
			this.gb_ReadType.Controls.Add(this.rb_While);
			this.gb_ReadType.Location = new global::System.Drawing.Point(25, 37);
			this.gb_ReadType.Name = "gb_ReadType";
			this.gb_ReadType.Size = new global::System.Drawing.Size(247, 49);
			this.gb_ReadType.TabIndex = 0;
			this.gb_ReadType.TabStop = false;
			this.gb_ReadType.Text = "ReadType";
			// 
			// rb_Single
			// 
			this.rb_Single.AutoSize = true;
			this.rb_Single.Location = new global::System.Drawing.Point(142, 20);
			this.rb_Single.Name = "rb_Single";
			this.rb_Single.Size = new global::System.Drawing.Size(59, 16);
			this.rb_Single.TabIndex = 3;
			this.rb_Single.Tag = "0";
			this.rb_Single.Text = "Single";
			this.rb_Single.UseVisualStyleBackColor = true;
			// 
			// rb_While
			// 
			this.rb_While.AutoSize = true;
			this.rb_While.Checked = true;
			this.rb_While.Location = new global::System.Drawing.Point(57, 20);
			this.rb_While.Name = "rb_While";
			this.rb_While.Size = new global::System.Drawing.Size(77, 16);
			this.rb_While.TabIndex = 2;
			this.rb_While.TabStop = true;
			this.rb_While.Tag = "1";
			this.rb_While.Text = "Inventory";
			this.rb_While.UseVisualStyleBackColor = true;
			// 
			// gb_Message
			// 
			this.gb_Message.Controls.Add(this.tb_DebugMsg);
			this.gb_Message.Location = new global::System.Drawing.Point(355, 5);
			this.gb_Message.Name = "gb_Message";
			this.gb_Message.Size = new global::System.Drawing.Size(432, 336);
			this.gb_Message.TabIndex = 24;
			this.gb_Message.TabStop = false;
			this.gb_Message.Text = "Real-time information";
			// 
			// tb_DebugMsg
			// 
			this.tb_DebugMsg.Location = new global::System.Drawing.Point(6, 20);
			this.tb_DebugMsg.Multiline = true;
			this.tb_DebugMsg.Name = "tb_DebugMsg";
			this.tb_DebugMsg.Size = new global::System.Drawing.Size(415, 315);
			this.tb_DebugMsg.TabIndex = 0;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(785, 404);
			this.Controls.Add(this.gb_Message);
			this.Controls.Add(this.gb_ReadControl);
			this.Controls.Add(this.tb_ConnParam);
			this.Controls.Add(this.btn_Stop);
			this.Controls.Add(this.btn_ReadTID);
			this.Controls.Add(this.btn_ReadEPC);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.cb_ConnectType);
			this.Controls.Add(this.btn_Conncet);
			this.Name = "Form1";
			this.Text = "Form1";
			this.gb_ReadControl.ResumeLayout(false);
			this.gb_ReadControl.PerformLayout();
			this.gb_ReadType.ResumeLayout(false);
			this.gb_ReadType.PerformLayout();
			this.gb_Message.ResumeLayout(false);
			this.gb_Message.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private global::System.Windows.Forms.Button _btn_Stop;
		
		private global::System.Windows.Forms.Button btn_Stop
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._btn_Stop;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = new global::System.EventHandler(this.btn_Stop_Click);
				if ((this._btn_Stop != null))
				{
					this._btn_Stop.Click -= value2;
				}
				this._btn_Stop = value;
				if ((this._btn_Stop != null))
				{
					this._btn_Stop.Click += value2;
				}
			}
		}
		private global::System.Windows.Forms.Button _btn_ReadTID;
		
		private global::System.Windows.Forms.Button btn_ReadTID
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._btn_ReadTID;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = new global::System.EventHandler(this.btn_ReadTID_Click);
				if ((this._btn_ReadTID != null))
				{
					this._btn_ReadTID.Click -= value2;
				}
				this._btn_ReadTID = value;
				if ((this._btn_ReadTID != null))
				{
					this._btn_ReadTID.Click += value2;
				}
			}
		}
		private global::System.Windows.Forms.Button _btn_ReadEPC;
		
		private global::System.Windows.Forms.Button btn_ReadEPC
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._btn_ReadEPC;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = new global::System.EventHandler(this.btn_ReadEPC_Click);
				if ((this._btn_ReadEPC != null))
				{
					this._btn_ReadEPC.Click -= value2;
				}
				this._btn_ReadEPC = value;
				if ((this._btn_ReadEPC != null))
				{
					this._btn_ReadEPC.Click += value2;
				}
			}
		}
		private global::System.Windows.Forms.Label _Label2;
		
		internal virtual global::System.Windows.Forms.Label Label2
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._Label2;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label2 = value;
			}
		}
		private global::System.Windows.Forms.Label _Label1;
		
		internal virtual global::System.Windows.Forms.Label Label1
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._Label1;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label1 = value;
			}
		}
		private global::System.Windows.Forms.ComboBox _cb_ConnectType;
		
		internal virtual global::System.Windows.Forms.ComboBox cb_ConnectType
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._cb_ConnectType;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = new global::System.EventHandler(this.cb_ConnectType_SelectedIndexChanged);
				if ((this._cb_ConnectType != null))
				{
					this._cb_ConnectType.SelectedIndexChanged -= value2;
				}
				this._cb_ConnectType = value;
				if ((this._cb_ConnectType != null))
				{
					this._cb_ConnectType.SelectedIndexChanged += value2;
				}
			}
		}
		private global::System.Windows.Forms.Button _btn_Conncet;
		
		internal virtual global::System.Windows.Forms.Button btn_Conncet
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._btn_Conncet;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = new global::System.EventHandler(this.btn_Conncet_Click);
				if ((this._btn_Conncet != null))
				{
					this._btn_Conncet.Click -= value2;
				}
				this._btn_Conncet = value;
				if ((this._btn_Conncet != null))
				{
					this._btn_Conncet.Click += value2;
				}
			}
		}
		private global::System.Windows.Forms.ComboBox _tb_ConnParam;
		
		internal virtual global::System.Windows.Forms.ComboBox tb_ConnParam
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._tb_ConnParam;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._tb_ConnParam = value;
			}
		}
		private global::System.Windows.Forms.GroupBox _gb_ReadControl;
		
		internal virtual global::System.Windows.Forms.GroupBox gb_ReadControl
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._gb_ReadControl;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._gb_ReadControl = value;
			}
		}
		private global::System.Windows.Forms.CheckBox _checkBox4;
		
		private global::System.Windows.Forms.CheckBox checkBox4
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._checkBox4;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._checkBox4 = value;
			}
		}
		private global::System.Windows.Forms.CheckBox _checkBox3;
		
		private global::System.Windows.Forms.CheckBox checkBox3
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._checkBox3;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._checkBox3 = value;
			}
		}
		private global::System.Windows.Forms.CheckBox _checkBox2;
		
		private global::System.Windows.Forms.CheckBox checkBox2
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._checkBox2;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._checkBox2 = value;
			}
		}
		private global::System.Windows.Forms.CheckBox _checkBox1;
		
		private global::System.Windows.Forms.CheckBox checkBox1
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._checkBox1;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._checkBox1 = value;
			}
		}
		private global::System.Windows.Forms.GroupBox _gb_ReadType;
		
		internal virtual global::System.Windows.Forms.GroupBox gb_ReadType
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._gb_ReadType;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._gb_ReadType = value;
			}
		}
		private global::System.Windows.Forms.RadioButton _rb_Single;
		
		private global::System.Windows.Forms.RadioButton rb_Single
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._rb_Single;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._rb_Single = value;
			}
		}
		private global::System.Windows.Forms.RadioButton _rb_While;
		
		private global::System.Windows.Forms.RadioButton rb_While
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._rb_While;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._rb_While = value;
			}
		}
		private global::System.Windows.Forms.GroupBox _gb_Message;
		
		internal virtual global::System.Windows.Forms.GroupBox gb_Message
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._gb_Message;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = new global::System.EventHandler(this.gb_Message_Enter);
				if ((this._gb_Message != null))
				{
					this._gb_Message.Enter -= value2;
				}
				this._gb_Message = value;
				if ((this._gb_Message != null))
				{
					this._gb_Message.Enter += value2;
				}
			}
		}
		private global::System.Windows.Forms.TextBox _tb_DebugMsg;
		
		internal virtual global::System.Windows.Forms.TextBox tb_DebugMsg
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this._tb_DebugMsg;
			}
			[global::System.Diagnostics.DebuggerNonUserCode()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._tb_DebugMsg = value;
			}
		}
	}
}
