/*
 * Runs the main window of a tabletop game client: a dice roller, a character status box, a grid
 * battle field drawn by a BattleFieldControler, and menus that start a server or connect as a
 * client. Whether clientConnector is null chooses between two paths. While connected, dice rolls
 * and field edits go out as CSV strings through the connector, and the field is redrawn when the
 * connector raises its update events; otherwise rolls are made locally and the field is redrawn at
 * once. Character values are read from an XML property file in the constructor, stored as the
 * status boxes lose focus, and written back after the window has closed. Tool windows for figures
 * and backgrounds are kept as fields and rebuilt once they have been disposed.
 */
using System;
using System.Drawing;
using System.Security;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using OnlineRpg.Handler;
using OnlineRpg.Dice;
using OnlineRpg.Network;

namespace OnlineRpg
{
	public class FormMain : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.MainMenu mainMenu;
		internal System.Windows.Forms.MenuItem menuItemTimer;
		private System.Windows.Forms.MenuItem menuItemExit;

		private System.Windows.Forms.TextBox textBoxMessage;

		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemServer;
		private System.Windows.Forms.MenuItem menuItemStart;
		private System.Windows.Forms.MenuItem menuItemClient;
		private System.Windows.Forms.MenuItem menuItemConnect;

		private System.Windows.Forms.Panel panel5;
		/// <summary>
		/// Each dice panel is its own radio group, because WinForms groups radio buttons by their
		/// container: panel4 holds the modifier buttons, panel3 the die types and panel2 the dice
		/// counts.
		/// </summary>
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TextBox textBoxModifier;
		private System.Windows.Forms.RadioButton radioButton9;
		private System.Windows.Forms.RadioButton radioButton8;
		private System.Windows.Forms.RadioButton radioButton7;
		private System.Windows.Forms.RadioButton radioButton6;
		private System.Windows.Forms.RadioButton radioButton5;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton0;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton radioButtonD100;
		private System.Windows.Forms.RadioButton radioButtonD20;
		private System.Windows.Forms.RadioButton radioButtonD12;
		private System.Windows.Forms.RadioButton radioButtonD10;
		private System.Windows.Forms.RadioButton radioButtonD8;
		private System.Windows.Forms.RadioButton radioButtonD6;
		private System.Windows.Forms.RadioButton radioButtonD4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioButton5d;
		private System.Windows.Forms.RadioButton radioButton4d;
		private System.Windows.Forms.RadioButton radioButton3d;
		private System.Windows.Forms.RadioButton radioButton2d;
		private System.Windows.Forms.RadioButton radioButton1d;
		private System.Windows.Forms.Button buttonRole;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemUserList;
		private System.Windows.Forms.MenuItem menuItemDisconnect;
		private System.Windows.Forms.RadioButton radioButtonModifierArbitrary;
		private System.Windows.Forms.RadioButton radioButtonNumberOfDiceArbitrary;
		
		private System.Windows.Forms.TextBox textBoxNumberOfDice;
		private System.Windows.Forms.Label labelName;

		/// <summary>
		/// Background painted by a right-click on the field; only BackgroundSelected sets it, and
		/// only with a non-null background, so it stays null until one is picked.
		/// </summary>
		private OnlineRpg.BattleField.Background SelectedBackground;
		private System.Windows.Forms.MenuItem menuItemBackground;
		private System.Windows.Forms.MenuItem menuItemLoadMap;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemSaveMap;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		/// <summary>
		/// Non-null while connected as a client; each dice roll and field edit checks it to choose
		/// between sending to the server and acting locally.
		/// </summary>
		private OnlineRpg.Network.ClientConnector clientConnector;
		/// <summary>
		/// Non-null from a successful Start Server until Stop Server or the form closing.
		/// </summary>
		private OnlineRpg.Network.ServerConnector serverConnector;

		/// <summary>
		/// Created in FormMain_Load and replaced by a fresh instance on Clear Map, so code must
		/// read the field each time instead of holding its own reference.
		/// </summary>
		private OnlineRpg.BattleField.BattleFieldControler battleFieldControler;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.MenuItem menuItemClearMap;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.TextBox textBoxAC;
		private System.Windows.Forms.TextBox textBoxMaxHP;
		private System.Windows.Forms.TextBox textBoxCurrentHP;
		private System.Windows.Forms.MenuItem menuItemField;
		private System.Windows.Forms.MenuItem menuItemFigures1;
		private System.Windows.Forms.MenuItem menuItemFigures2;
		private System.Windows.Forms.MenuItem menuItemFigures3;
		private System.Windows.Forms.MenuItem menuItemTools;
		private System.ComponentModel.IContainer components;

		internal XmlProperty.XmlProperty xmlProperty;
		/// <summary>
		/// The settings file sits beside the executable, joined with a backslash separator.
		/// </summary>
		private string propertyFilename = System.Windows.Forms.Application.StartupPath + @"\property.xml";
		internal System.Windows.Forms.Panel panelBattleField;
		private System.Windows.Forms.MenuItem menuItemStopServer;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.GroupBox groupBoxSelectedBackground;
		private System.Windows.Forms.PictureBox pictureBoxSelectedBackground;
		private System.Windows.Forms.MenuItem menuItemCathaleriaWebSite;
		private System.Windows.Forms.MenuItem menuItemHomePage;

		/// <summary>
		/// Created with the form; the Show methods build a new one when the old one has been
		/// disposed.
		/// </summary>
		private FormFigures1 formFigures1 = new FormFigures1();
		private FormFigures2 formFigures2 = new FormFigures2();
		private FormFigures3 formFigures3 = new FormFigures3();
		private FormBackgroundDepot formBackgroundDepot = new FormBackgroundDepot();
		private FormAbout formAbout = new FormAbout();
		/// <summary>
		/// Created only when the Timer menu item is switched on; the item's Checked flag records
		/// whether this window is open.
		/// </summary>
		private FormTimer formTimer;
		private System.Windows.Forms.Button buttonShowBackgroundDepot;

		public FormMain()
		{
			InitializeComponent();

			// Load properties
			this.xmlProperty = new XmlProperty.XmlProperty();
			// With no settings file the status boxes keep their empty designer text; a file that
			// fails to read is reported and construction goes on.
			if (File.Exists(propertyFilename))
			{
				try
				{
					this.xmlProperty.Read(propertyFilename);

					// Restore properties
					this.textBoxCurrentHP.Text = xmlProperty.GetInt("charactor", "currentHP", 0).ToString();
					this.textBoxMaxHP.Text = xmlProperty.GetInt("charactor", "maxHP", 0).ToString();
					this.textBoxAC.Text = xmlProperty.GetInt("charactor", "AC", 0).ToString();
				}
				catch (Exception exception)
				{
					WsLib.Forms.ExceptionBox.Show(exception);
				}
			}

			// Places the tool windows just right of the main window; the same offset is applied
			// again when a disposed window is rebuilt.
			this.formBackgroundDepot.Left = this.Left + this.Width;
			// Subscribed here for the first depot instance only; ShowBackgroundDepot subscribes
			// again for each replacement.
			this.formBackgroundDepot.backgroundSelected += new BackgroundSelectHandler(this.BackgroundSelected);
			this.formFigures1.Left = this.Left + this.Width;
			this.formFigures2.Left = this.Left + this.Width;
			this.formFigures3.Left = this.Left + this.Width;
		}

		private void FormMain_Load(object sender, System.EventArgs e)
		{
			// Built on Load, so the field is null during the constructor and any handler must run
			// after Load.
			this.battleFieldControler = new OnlineRpg.BattleField.BattleFieldControler();
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the controls and menus. Stop Server, User List and Disconnect start disabled and
		/// are enabled by the start and connect handlers. The initially checked buttons are 1x, d6
		/// and +0, so an untouched Dice Role rolls one six-sided die with no modifier.
		/// panelBattleField has AllowDrop set, which its drag handlers need in order to receive
		/// events, and both map dialogs filter on .map files starting in a relative map folder.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemLoadMap = new System.Windows.Forms.MenuItem();
			this.menuItemSaveMap = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemServer = new System.Windows.Forms.MenuItem();
			this.menuItemStart = new System.Windows.Forms.MenuItem();
			this.menuItemStopServer = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemUserList = new System.Windows.Forms.MenuItem();
			this.menuItemClient = new System.Windows.Forms.MenuItem();
			this.menuItemConnect = new System.Windows.Forms.MenuItem();
			this.menuItemDisconnect = new System.Windows.Forms.MenuItem();
			this.menuItemField = new System.Windows.Forms.MenuItem();
			this.menuItemFigures1 = new System.Windows.Forms.MenuItem();
			this.menuItemFigures2 = new System.Windows.Forms.MenuItem();
			this.menuItemFigures3 = new System.Windows.Forms.MenuItem();
			this.menuItemBackground = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemClearMap = new System.Windows.Forms.MenuItem();
			this.menuItemTools = new System.Windows.Forms.MenuItem();
			this.menuItemTimer = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHomePage = new System.Windows.Forms.MenuItem();
			this.menuItemCathaleriaWebSite = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.panel5 = new System.Windows.Forms.Panel();
			this.textBoxNumberOfDice = new System.Windows.Forms.TextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.textBoxModifier = new System.Windows.Forms.TextBox();
			this.radioButtonModifierArbitrary = new System.Windows.Forms.RadioButton();
			this.radioButton9 = new System.Windows.Forms.RadioButton();
			this.radioButton8 = new System.Windows.Forms.RadioButton();
			this.radioButton7 = new System.Windows.Forms.RadioButton();
			this.radioButton6 = new System.Windows.Forms.RadioButton();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton0 = new System.Windows.Forms.RadioButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.radioButtonD100 = new System.Windows.Forms.RadioButton();
			this.radioButtonD20 = new System.Windows.Forms.RadioButton();
			this.radioButtonD12 = new System.Windows.Forms.RadioButton();
			this.radioButtonD10 = new System.Windows.Forms.RadioButton();
			this.radioButtonD8 = new System.Windows.Forms.RadioButton();
			this.radioButtonD6 = new System.Windows.Forms.RadioButton();
			this.radioButtonD4 = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioButtonNumberOfDiceArbitrary = new System.Windows.Forms.RadioButton();
			this.radioButton5d = new System.Windows.Forms.RadioButton();
			this.radioButton4d = new System.Windows.Forms.RadioButton();
			this.radioButton3d = new System.Windows.Forms.RadioButton();
			this.radioButton2d = new System.Windows.Forms.RadioButton();
			this.radioButton1d = new System.Windows.Forms.RadioButton();
			this.buttonRole = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxAC = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxMaxHP = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxCurrentHP = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panelBattleField = new System.Windows.Forms.Panel();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.groupBoxSelectedBackground = new System.Windows.Forms.GroupBox();
			this.buttonShowBackgroundDepot = new System.Windows.Forms.Button();
			this.pictureBoxSelectedBackground = new System.Windows.Forms.PictureBox();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBoxSelectedBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelectedBackground)).BeginInit();
			this.SuspendLayout();
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.HideSelection = false;
			this.textBoxMessage.Location = new System.Drawing.Point(12, 412);
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxMessage.Size = new System.Drawing.Size(180, 208);
			this.textBoxMessage.TabIndex = 4;
			this.textBoxMessage.TabStop = false;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItemFile,
																					 this.menuItemServer,
																					 this.menuItemClient,
																					 this.menuItemField,
																					 this.menuItemTools,
																					 this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemLoadMap,
																						 this.menuItemSaveMap,
																						 this.menuItem2,
																						 this.menuItemExit});
			this.menuItemFile.Text = "File";
			// 
			// menuItemLoadMap
			// 
			this.menuItemLoadMap.Index = 0;
			this.menuItemLoadMap.Text = "Load Map";
			this.menuItemLoadMap.Click += new System.EventHandler(this.menuItemLoadMap_Click);
			// 
			// menuItemSaveMap
			// 
			this.menuItemSaveMap.Index = 1;
			this.menuItemSaveMap.Text = "Save Map";
			this.menuItemSaveMap.Click += new System.EventHandler(this.menuItemSaveMap_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 3;
			this.menuItemExit.Text = "Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemServer
			// 
			this.menuItemServer.Index = 1;
			this.menuItemServer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemStart,
																							this.menuItemStopServer,
																							this.menuItem4,
																							this.menuItemUserList});
			this.menuItemServer.Text = "Server";
			// 
			// menuItemStart
			// 
			this.menuItemStart.Index = 0;
			this.menuItemStart.Text = "Start Server";
			this.menuItemStart.Click += new System.EventHandler(this.menuItemStart_Click);
			// 
			// menuItemStopServer
			// 
			this.menuItemStopServer.Enabled = false;
			this.menuItemStopServer.Index = 1;
			this.menuItemStopServer.Text = "Stop Server";
			this.menuItemStopServer.Click += new System.EventHandler(this.menuItemStopServer_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// menuItemUserList
			// 
			this.menuItemUserList.Enabled = false;
			this.menuItemUserList.Index = 3;
			this.menuItemUserList.Text = "User List";
			this.menuItemUserList.Click += new System.EventHandler(this.menuItemUserList_Click);
			// 
			// menuItemClient
			// 
			this.menuItemClient.Index = 2;
			this.menuItemClient.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemConnect,
																							this.menuItemDisconnect});
			this.menuItemClient.Text = "Client";
			// 
			// menuItemConnect
			// 
			this.menuItemConnect.Index = 0;
			this.menuItemConnect.Text = "Connect to Server";
			this.menuItemConnect.Click += new System.EventHandler(this.menuItemConnect_Click);
			// 
			// menuItemDisconnect
			// 
			this.menuItemDisconnect.Enabled = false;
			this.menuItemDisconnect.Index = 1;
			this.menuItemDisconnect.Text = "Disconnect";
			this.menuItemDisconnect.Click += new System.EventHandler(this.menuItemDisconnect_Click);
			// 
			// menuItemField
			// 
			this.menuItemField.Index = 3;
			this.menuItemField.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemFigures1,
																						  this.menuItemFigures2,
																						  this.menuItemFigures3,
																						  this.menuItemBackground,
																						  this.menuItem3,
																						  this.menuItemClearMap});
			this.menuItemField.Text = "Field";
			// 
			// menuItemFigures1
			// 
			this.menuItemFigures1.Index = 0;
			this.menuItemFigures1.Text = "Figures Size1";
			this.menuItemFigures1.Click += new System.EventHandler(this.menuItemFigures1_Click);
			// 
			// menuItemFigures2
			// 
			this.menuItemFigures2.Index = 1;
			this.menuItemFigures2.Text = "Figures Size2";
			this.menuItemFigures2.Click += new System.EventHandler(this.menuItemFigures2_Click);
			// 
			// menuItemFigures3
			// 
			this.menuItemFigures3.Index = 2;
			this.menuItemFigures3.Text = "Figures Size3";
			this.menuItemFigures3.Click += new System.EventHandler(this.menuItemFigures3_Click);
			// 
			// menuItemBackground
			// 
			this.menuItemBackground.Index = 3;
			this.menuItemBackground.Text = "Background";
			this.menuItemBackground.Click += new System.EventHandler(this.menuItemBackground_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 4;
			this.menuItem3.Text = "-";
			// 
			// menuItemClearMap
			// 
			this.menuItemClearMap.Index = 5;
			this.menuItemClearMap.Text = "Clear Map";
			this.menuItemClearMap.Click += new System.EventHandler(this.menuItemClearMap_Click);
			// 
			// menuItemTools
			// 
			this.menuItemTools.Index = 4;
			this.menuItemTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemTimer});
			this.menuItemTools.Text = "Tools";
			// 
			// menuItemTimer
			// 
			this.menuItemTimer.Index = 0;
			this.menuItemTimer.Text = "Timer";
			this.menuItemTimer.Click += new System.EventHandler(this.menuItemTimer_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 5;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemHomePage,
																						 this.menuItemCathaleriaWebSite,
																						 this.menuItem1,
																						 this.menuItemAbout});
			this.menuItemHelp.Text = "Help";
			// 
			// menuItemHomePage
			// 
			this.menuItemHomePage.Index = 0;
			this.menuItemHomePage.Text = "Online TRPG Web Site";
			this.menuItemHomePage.Click += new System.EventHandler(this.menuItemHomePage_Click);
			// 
			// menuItemCathaleriaWebSite
			// 
			this.menuItemCathaleriaWebSite.Index = 1;
			this.menuItemCathaleriaWebSite.Text = "Cathaleria Web Site";
			this.menuItemCathaleriaWebSite.Click += new System.EventHandler(this.menuItemCathaleriaWebSite_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 3;
			this.menuItemAbout.Text = "About";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.Transparent;
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this.textBoxNumberOfDice);
			this.panel5.Controls.Add(this.panel4);
			this.panel5.Controls.Add(this.panel3);
			this.panel5.Controls.Add(this.panel2);
			this.panel5.Controls.Add(this.buttonRole);
			this.panel5.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panel5.Location = new System.Drawing.Point(200, 412);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(208, 208);
			this.panel5.TabIndex = 23;
			// 
			// textBoxNumberOfDice
			// 
			this.textBoxNumberOfDice.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxNumberOfDice.Location = new System.Drawing.Point(8, 128);
			this.textBoxNumberOfDice.Name = "textBoxNumberOfDice";
			this.textBoxNumberOfDice.Size = new System.Drawing.Size(24, 22);
			this.textBoxNumberOfDice.TabIndex = 6;
			this.textBoxNumberOfDice.Text = "10";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.textBoxModifier);
			this.panel4.Controls.Add(this.radioButtonModifierArbitrary);
			this.panel4.Controls.Add(this.radioButton9);
			this.panel4.Controls.Add(this.radioButton8);
			this.panel4.Controls.Add(this.radioButton7);
			this.panel4.Controls.Add(this.radioButton6);
			this.panel4.Controls.Add(this.radioButton5);
			this.panel4.Controls.Add(this.radioButton4);
			this.panel4.Controls.Add(this.radioButton3);
			this.panel4.Controls.Add(this.radioButton2);
			this.panel4.Controls.Add(this.radioButton1);
			this.panel4.Controls.Add(this.radioButton0);
			this.panel4.Location = new System.Drawing.Point(128, 4);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(76, 176);
			this.panel4.TabIndex = 8;
			// 
			// textBoxModifier
			// 
			this.textBoxModifier.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxModifier.Location = new System.Drawing.Point(24, 124);
			this.textBoxModifier.Name = "textBoxModifier";
			this.textBoxModifier.Size = new System.Drawing.Size(48, 22);
			this.textBoxModifier.TabIndex = 19;
			this.textBoxModifier.Text = "10";
			// 
			// radioButtonModifierArbitrary
			// 
			this.radioButtonModifierArbitrary.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonModifierArbitrary.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonModifierArbitrary.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonModifierArbitrary.Location = new System.Drawing.Point(4, 124);
			this.radioButtonModifierArbitrary.Name = "radioButtonModifierArbitrary";
			this.radioButtonModifierArbitrary.Size = new System.Drawing.Size(20, 24);
			this.radioButtonModifierArbitrary.TabIndex = 10;
			this.radioButtonModifierArbitrary.Text = "+";
			this.radioButtonModifierArbitrary.UseVisualStyleBackColor = false;
			// 
			// radioButton9
			// 
			this.radioButton9.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton9.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton9.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton9.Location = new System.Drawing.Point(40, 100);
			this.radioButton9.Name = "radioButton9";
			this.radioButton9.Size = new System.Drawing.Size(32, 24);
			this.radioButton9.TabIndex = 9;
			this.radioButton9.Text = "+9";
			this.radioButton9.UseVisualStyleBackColor = false;
			// 
			// radioButton8
			// 
			this.radioButton8.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton8.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton8.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton8.Location = new System.Drawing.Point(40, 76);
			this.radioButton8.Name = "radioButton8";
			this.radioButton8.Size = new System.Drawing.Size(32, 24);
			this.radioButton8.TabIndex = 8;
			this.radioButton8.Text = "+8";
			this.radioButton8.UseVisualStyleBackColor = false;
			// 
			// radioButton7
			// 
			this.radioButton7.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton7.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton7.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton7.Location = new System.Drawing.Point(40, 52);
			this.radioButton7.Name = "radioButton7";
			this.radioButton7.Size = new System.Drawing.Size(32, 24);
			this.radioButton7.TabIndex = 7;
			this.radioButton7.Text = "+7";
			this.radioButton7.UseVisualStyleBackColor = false;
			// 
			// radioButton6
			// 
			this.radioButton6.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton6.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton6.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton6.Location = new System.Drawing.Point(40, 28);
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.Size = new System.Drawing.Size(32, 24);
			this.radioButton6.TabIndex = 6;
			this.radioButton6.Text = "+6";
			this.radioButton6.UseVisualStyleBackColor = false;
			// 
			// radioButton5
			// 
			this.radioButton5.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton5.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton5.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton5.Location = new System.Drawing.Point(40, 4);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new System.Drawing.Size(32, 24);
			this.radioButton5.TabIndex = 5;
			this.radioButton5.Text = "+5";
			this.radioButton5.UseVisualStyleBackColor = false;
			// 
			// radioButton4
			// 
			this.radioButton4.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton4.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton4.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton4.Location = new System.Drawing.Point(4, 100);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(32, 24);
			this.radioButton4.TabIndex = 4;
			this.radioButton4.Text = "+4";
			this.radioButton4.UseVisualStyleBackColor = false;
			// 
			// radioButton3
			// 
			this.radioButton3.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton3.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton3.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton3.Location = new System.Drawing.Point(4, 76);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(32, 24);
			this.radioButton3.TabIndex = 3;
			this.radioButton3.Text = "+3";
			this.radioButton3.UseVisualStyleBackColor = false;
			// 
			// radioButton2
			// 
			this.radioButton2.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton2.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton2.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton2.Location = new System.Drawing.Point(4, 52);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(32, 24);
			this.radioButton2.TabIndex = 20;
			this.radioButton2.Text = "+2";
			this.radioButton2.UseVisualStyleBackColor = false;
			// 
			// radioButton1
			// 
			this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton1.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton1.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton1.Location = new System.Drawing.Point(4, 28);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(32, 24);
			this.radioButton1.TabIndex = 19;
			this.radioButton1.Text = "+1";
			this.radioButton1.UseVisualStyleBackColor = false;
			// 
			// radioButton0
			// 
			this.radioButton0.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton0.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton0.Checked = true;
			this.radioButton0.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton0.Location = new System.Drawing.Point(4, 4);
			this.radioButton0.Name = "radioButton0";
			this.radioButton0.Size = new System.Drawing.Size(32, 24);
			this.radioButton0.TabIndex = 18;
			this.radioButton0.TabStop = true;
			this.radioButton0.Text = "+0";
			this.radioButton0.UseVisualStyleBackColor = false;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.radioButtonD100);
			this.panel3.Controls.Add(this.radioButtonD20);
			this.panel3.Controls.Add(this.radioButtonD12);
			this.panel3.Controls.Add(this.radioButtonD10);
			this.panel3.Controls.Add(this.radioButtonD8);
			this.panel3.Controls.Add(this.radioButtonD6);
			this.panel3.Controls.Add(this.radioButtonD4);
			this.panel3.Location = new System.Drawing.Point(60, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(64, 176);
			this.panel3.TabIndex = 7;
			// 
			// radioButtonD100
			// 
			this.radioButtonD100.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonD100.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonD100.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonD100.Location = new System.Drawing.Point(4, 148);
			this.radioButtonD100.Name = "radioButtonD100";
			this.radioButtonD100.Size = new System.Drawing.Size(56, 24);
			this.radioButtonD100.TabIndex = 17;
			this.radioButtonD100.Text = "d100";
			this.radioButtonD100.UseVisualStyleBackColor = false;
			// 
			// radioButtonD20
			// 
			this.radioButtonD20.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonD20.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonD20.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonD20.Location = new System.Drawing.Point(4, 124);
			this.radioButtonD20.Name = "radioButtonD20";
			this.radioButtonD20.Size = new System.Drawing.Size(56, 24);
			this.radioButtonD20.TabIndex = 16;
			this.radioButtonD20.Text = "d20";
			this.radioButtonD20.UseVisualStyleBackColor = false;
			// 
			// radioButtonD12
			// 
			this.radioButtonD12.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonD12.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonD12.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonD12.Location = new System.Drawing.Point(4, 100);
			this.radioButtonD12.Name = "radioButtonD12";
			this.radioButtonD12.Size = new System.Drawing.Size(56, 24);
			this.radioButtonD12.TabIndex = 15;
			this.radioButtonD12.Text = "d12";
			this.radioButtonD12.UseVisualStyleBackColor = false;
			// 
			// radioButtonD10
			// 
			this.radioButtonD10.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonD10.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonD10.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonD10.Location = new System.Drawing.Point(4, 76);
			this.radioButtonD10.Name = "radioButtonD10";
			this.radioButtonD10.Size = new System.Drawing.Size(56, 24);
			this.radioButtonD10.TabIndex = 14;
			this.radioButtonD10.Text = "d10";
			this.radioButtonD10.UseVisualStyleBackColor = false;
			// 
			// radioButtonD8
			// 
			this.radioButtonD8.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonD8.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonD8.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonD8.Location = new System.Drawing.Point(4, 52);
			this.radioButtonD8.Name = "radioButtonD8";
			this.radioButtonD8.Size = new System.Drawing.Size(56, 24);
			this.radioButtonD8.TabIndex = 13;
			this.radioButtonD8.Text = "d8";
			this.radioButtonD8.UseVisualStyleBackColor = false;
			// 
			// radioButtonD6
			// 
			this.radioButtonD6.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonD6.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonD6.Checked = true;
			this.radioButtonD6.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonD6.Location = new System.Drawing.Point(4, 28);
			this.radioButtonD6.Name = "radioButtonD6";
			this.radioButtonD6.Size = new System.Drawing.Size(56, 24);
			this.radioButtonD6.TabIndex = 12;
			this.radioButtonD6.TabStop = true;
			this.radioButtonD6.Text = "d6";
			this.radioButtonD6.UseVisualStyleBackColor = false;
			// 
			// radioButtonD4
			// 
			this.radioButtonD4.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonD4.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonD4.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonD4.Location = new System.Drawing.Point(4, 4);
			this.radioButtonD4.Name = "radioButtonD4";
			this.radioButtonD4.Size = new System.Drawing.Size(56, 24);
			this.radioButtonD4.TabIndex = 11;
			this.radioButtonD4.Text = "d4";
			this.radioButtonD4.UseVisualStyleBackColor = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.radioButtonNumberOfDiceArbitrary);
			this.panel2.Controls.Add(this.radioButton5d);
			this.panel2.Controls.Add(this.radioButton4d);
			this.panel2.Controls.Add(this.radioButton3d);
			this.panel2.Controls.Add(this.radioButton2d);
			this.panel2.Controls.Add(this.radioButton1d);
			this.panel2.Location = new System.Drawing.Point(4, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(52, 176);
			this.panel2.TabIndex = 5;
			// 
			// radioButtonNumberOfDiceArbitrary
			// 
			this.radioButtonNumberOfDiceArbitrary.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonNumberOfDiceArbitrary.BackColor = System.Drawing.SystemColors.Control;
			this.radioButtonNumberOfDiceArbitrary.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonNumberOfDiceArbitrary.Location = new System.Drawing.Point(28, 124);
			this.radioButtonNumberOfDiceArbitrary.Name = "radioButtonNumberOfDiceArbitrary";
			this.radioButtonNumberOfDiceArbitrary.Size = new System.Drawing.Size(20, 24);
			this.radioButtonNumberOfDiceArbitrary.TabIndex = 10;
			this.radioButtonNumberOfDiceArbitrary.Text = "x";
			this.radioButtonNumberOfDiceArbitrary.UseVisualStyleBackColor = false;
			// 
			// radioButton5d
			// 
			this.radioButton5d.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton5d.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton5d.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton5d.Location = new System.Drawing.Point(4, 100);
			this.radioButton5d.Name = "radioButton5d";
			this.radioButton5d.Size = new System.Drawing.Size(44, 24);
			this.radioButton5d.TabIndex = 8;
			this.radioButton5d.Tag = "5";
			this.radioButton5d.Text = "5x";
			this.radioButton5d.UseVisualStyleBackColor = false;
			// 
			// radioButton4d
			// 
			this.radioButton4d.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton4d.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton4d.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton4d.Location = new System.Drawing.Point(4, 76);
			this.radioButton4d.Name = "radioButton4d";
			this.radioButton4d.Size = new System.Drawing.Size(44, 24);
			this.radioButton4d.TabIndex = 7;
			this.radioButton4d.Tag = "4";
			this.radioButton4d.Text = "4x";
			this.radioButton4d.UseVisualStyleBackColor = false;
			// 
			// radioButton3d
			// 
			this.radioButton3d.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton3d.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton3d.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton3d.Location = new System.Drawing.Point(4, 52);
			this.radioButton3d.Name = "radioButton3d";
			this.radioButton3d.Size = new System.Drawing.Size(44, 24);
			this.radioButton3d.TabIndex = 6;
			this.radioButton3d.Tag = "3";
			this.radioButton3d.Text = "3x";
			this.radioButton3d.UseVisualStyleBackColor = false;
			// 
			// radioButton2d
			// 
			this.radioButton2d.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton2d.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton2d.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton2d.Location = new System.Drawing.Point(4, 28);
			this.radioButton2d.Name = "radioButton2d";
			this.radioButton2d.Size = new System.Drawing.Size(44, 24);
			this.radioButton2d.TabIndex = 5;
			this.radioButton2d.Tag = "2";
			this.radioButton2d.Text = "2x";
			this.radioButton2d.UseVisualStyleBackColor = false;
			// 
			// radioButton1d
			// 
			this.radioButton1d.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton1d.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton1d.Checked = true;
			this.radioButton1d.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton1d.Location = new System.Drawing.Point(4, 4);
			this.radioButton1d.Name = "radioButton1d";
			this.radioButton1d.Size = new System.Drawing.Size(44, 24);
			this.radioButton1d.TabIndex = 4;
			this.radioButton1d.TabStop = true;
			this.radioButton1d.Tag = "1";
			this.radioButton1d.Text = "1x";
			this.radioButton1d.UseVisualStyleBackColor = false;
			// 
			// buttonRole
			// 
			this.buttonRole.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRole.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonRole.Location = new System.Drawing.Point(4, 184);
			this.buttonRole.Name = "buttonRole";
			this.buttonRole.Size = new System.Drawing.Size(200, 20);
			this.buttonRole.TabIndex = 10;
			this.buttonRole.Text = "Dice Role";
			this.buttonRole.UseVisualStyleBackColor = true;
			this.buttonRole.Click += new System.EventHandler(this.buttonRole_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.labelName);
			this.groupBox1.Controls.Add(this.textBoxAC);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.textBoxMaxHP);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBoxCurrentHP);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Font = new System.Drawing.Font("Monotype Corsiva", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(412, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(128, 100);
			this.groupBox1.TabIndex = 24;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Status";
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(4, 24);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(100, 20);
			this.labelName.TabIndex = 6;
			this.labelName.Text = "Player";
			// 
			// textBoxAC
			// 
			this.textBoxAC.Location = new System.Drawing.Point(36, 72);
			this.textBoxAC.Name = "textBoxAC";
			this.textBoxAC.Size = new System.Drawing.Size(28, 22);
			this.textBoxAC.TabIndex = 3;
			this.textBoxAC.Leave += new System.EventHandler(this.textBoxAC_Leave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(28, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "AC";
			// 
			// textBoxMaxHP
			// 
			this.textBoxMaxHP.Location = new System.Drawing.Point(80, 44);
			this.textBoxMaxHP.Name = "textBoxMaxHP";
			this.textBoxMaxHP.Size = new System.Drawing.Size(28, 22);
			this.textBoxMaxHP.TabIndex = 2;
			this.textBoxMaxHP.Leave += new System.EventHandler(this.textBoxMaxHP_Leave);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(64, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "/";
			// 
			// textBoxCurrentHP
			// 
			this.textBoxCurrentHP.Location = new System.Drawing.Point(36, 44);
			this.textBoxCurrentHP.Name = "textBoxCurrentHP";
			this.textBoxCurrentHP.Size = new System.Drawing.Size(28, 22);
			this.textBoxCurrentHP.TabIndex = 1;
			this.textBoxCurrentHP.Leave += new System.EventHandler(this.textBoxCurrentHP_Leave);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(28, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "HP";
			// 
			// panelBattleField
			// 
			this.panelBattleField.AllowDrop = true;
			this.panelBattleField.Location = new System.Drawing.Point(8, 8);
			this.panelBattleField.Name = "panelBattleField";
			this.panelBattleField.Size = new System.Drawing.Size(397, 397);
			this.panelBattleField.TabIndex = 18;
			this.panelBattleField.DragOver += new System.Windows.Forms.DragEventHandler(this.panelBattleField_DragOver);
			this.panelBattleField.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBattleField_MouseDown);
			this.panelBattleField.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelBattleField_DragDrop);
			this.panelBattleField.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelBattleField_DragEnter);
			this.panelBattleField.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBattleField_Paint);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "map";
			this.saveFileDialog.Filter = "map files|*.map";
			this.saveFileDialog.InitialDirectory = "map";
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "map";
			this.openFileDialog.Filter = "map files|*.map";
			this.openFileDialog.InitialDirectory = "map";
			// 
			// groupBoxSelectedBackground
			// 
			this.groupBoxSelectedBackground.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxSelectedBackground.Controls.Add(this.buttonShowBackgroundDepot);
			this.groupBoxSelectedBackground.Controls.Add(this.pictureBoxSelectedBackground);
			this.groupBoxSelectedBackground.Font = new System.Drawing.Font("Monotype Corsiva", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxSelectedBackground.Location = new System.Drawing.Point(412, 108);
			this.groupBoxSelectedBackground.Name = "groupBoxSelectedBackground";
			this.groupBoxSelectedBackground.Size = new System.Drawing.Size(128, 84);
			this.groupBoxSelectedBackground.TabIndex = 25;
			this.groupBoxSelectedBackground.TabStop = false;
			this.groupBoxSelectedBackground.Text = "Selected Background";
			// 
			// buttonShowBackgroundDepot
			// 
			this.buttonShowBackgroundDepot.BackColor = System.Drawing.SystemColors.Control;
			this.buttonShowBackgroundDepot.Location = new System.Drawing.Point(24, 56);
			this.buttonShowBackgroundDepot.Name = "buttonShowBackgroundDepot";
			this.buttonShowBackgroundDepot.Size = new System.Drawing.Size(75, 23);
			this.buttonShowBackgroundDepot.TabIndex = 1;
			this.buttonShowBackgroundDepot.Text = "Select";
			this.buttonShowBackgroundDepot.UseVisualStyleBackColor = true;
			this.buttonShowBackgroundDepot.Click += new System.EventHandler(this.buttonShowBackgroundDepot_Click);
			// 
			// pictureBoxSelectedBackground
			// 
			this.pictureBoxSelectedBackground.Location = new System.Drawing.Point(44, 20);
			this.pictureBoxSelectedBackground.Name = "pictureBoxSelectedBackground";
			this.pictureBoxSelectedBackground.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxSelectedBackground.TabIndex = 0;
			this.pictureBoxSelectedBackground.TabStop = false;
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(544, 625);
			this.Controls.Add(this.groupBoxSelectedBackground);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panelBattleField);
			this.Controls.Add(this.textBoxMessage);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Online TRPG";
			this.Closed += new System.EventHandler(this.FormMain_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBoxSelectedBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelectedBackground)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for the drag and drop and the common
		/// file dialogs used here.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Any exception that escapes the message loop is shown in a box, after which Main
			// returns and the process ends.
			try
			{
				Application.Run(new FormMain());
			}
			catch (Exception exception)
			{
				WsLib.Forms.ExceptionBox.Show(exception);
			}
		}

		/// <summary>
		/// Reads the three panels, then either asks the connector to roll or rolls here. For
		/// example 2x, d8 and +3 pass 2, the d8 constant and 3; offline, the string from
		/// DiceRoler.RoleString is appended as a new line in the message box.
		/// </summary>
		private void buttonRole_Click(object sender, System.EventArgs e)
		{
			int NumberOfDice = this.GetNumberOfDice();
			int TypeOfDice = this.GetDiceType();
			int Modifier = this.GetModifier();

			if (this.clientConnector != null)	// Connecting Server
			{
				try
				{
					// Nothing is appended here while connected; any result text has to come back
					// through the connector.
					this.clientConnector.Role(NumberOfDice, TypeOfDice, Modifier);
				}
				catch (Exception exception)
				{
					WsLib.Forms.ExceptionBox.Show(exception);
				}
			}
			else
			{
				OnlineRpg.Dice.DiceRoler diceRoler = new DiceRoler();
				this.textBoxMessage.AppendText(diceRoler.RoleString(NumberOfDice, TypeOfDice, Modifier) + "\r\n");
			}
		}

		/// <summary>
		/// Returns the value of the first checked count button; the fixed buttons carry a Tag, but
		/// the values are hard-coded here. The x button reads textBoxNumberOfDice: "7" gives 7, a
		/// negative number passes through unchanged, and "abc" or an empty box shows a message and
		/// gives 0.
		/// </summary>
		private int GetNumberOfDice()
		{
			if (this.radioButton1d.Checked)
				return 1;
			else if (this.radioButton2d.Checked)
				return 2;
			else if (this.radioButton3d.Checked)
				return 3;
			else if (this.radioButton4d.Checked)
				return 4;
			else if (this.radioButton5d.Checked)
				return 5;
			else if (this.radioButtonNumberOfDiceArbitrary.Checked)
			{
				// Starts at 0 so a failed conversion still returns a value once the message is
				// dismissed.
				int Arbitrary = 0;
				try
				{
					Arbitrary = Convert.ToInt32(this.textBoxNumberOfDice.Text);
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show("Please input number for the number of dice.");
				}
				return Arbitrary;
			}
			else
				return 1;
		}

		/// <summary>
		/// Returns the Dice constant matching the checked die-type button.
		/// </summary>
		private int GetDiceType()
		{
			// If no die-type button is checked, a d4 is rolled.
			if (this.radioButtonD4.Checked)
				return OnlineRpg.Dice.Dice.d4;
			else if (this.radioButtonD6.Checked)
				return OnlineRpg.Dice.Dice.d6;
			else if (this.radioButtonD8.Checked)
				return OnlineRpg.Dice.Dice.d8;
			else if (this.radioButtonD10.Checked)
				return OnlineRpg.Dice.Dice.d10;
			else if (this.radioButtonD12.Checked)
				return OnlineRpg.Dice.Dice.d12;
			else if (this.radioButtonD20.Checked)
				return OnlineRpg.Dice.Dice.d20;
			else if (this.radioButtonD100.Checked)
				return OnlineRpg.Dice.Dice.d100;
			else 
				return OnlineRpg.Dice.Dice.d4;
		}

		/// <summary>
		/// Same pattern as GetNumberOfDice: +0 to +9 map to 0 to 9, and the + button reads
		/// textBoxModifier, so "-2" gives -2 while unparseable text shows a message and gives 0.
		/// </summary>
		private int GetModifier()
		{
			if (this.radioButton0.Checked)
				return 0;
			else if (this.radioButton1.Checked)
				return 1;
			else if (this.radioButton2.Checked)
				return 2;
			else if (this.radioButton3.Checked)
				return 3;
			else if (this.radioButton4.Checked)
				return 4;
			else if (this.radioButton5.Checked)
				return 5;
			else if (this.radioButton6.Checked)
				return 6;
			else if (this.radioButton7.Checked)
				return 7;
			else if (this.radioButton8.Checked)
				return 8;
			else if (this.radioButton9.Checked)
				return 9;
			else if (this.radioButtonModifierArbitrary.Checked)
			{
				int Arbitrary = 0;
				try
				{
					Arbitrary = Convert.ToInt32(this.textBoxModifier.Text);
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show("Please input number for modifier.");
				}
				return Arbitrary;
			}
			else 
				return 0;
		}

		/// <summary>
		/// Only figure chips and backgrounds get the Move effect; other data keeps the effect the
		/// event starts with, so the panel refuses it.
		/// </summary>
		private void panelBattleField_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// When the object which was dragged to this form is the Figure object,
			// it is possible to drop it.

			if (this.IsDroppingFigure(e) || this.IsDroppingBackground(e))
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Tests for a LeftTopFigureChip, the object the mouse-down handler hands to DoDragDrop
		/// through GetLeftTopFigureChip.
		/// </summary>
		private bool IsDroppingFigure(System.Windows.Forms.DragEventArgs e)
		{
			// When the object which was dragged to this form is the Figure object,
			// it is possible to drop it.
			if (e.Data.GetDataPresent(typeof(OnlineRpg.BattleField.Figure.LeftTopFigureChip)) == true)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Backgrounds dragged in are recognized by their type alone.
		/// </summary>
		private bool IsDroppingBackground(System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(OnlineRpg.BattleField.Background)) == true)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private void panelBattleField_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{

			// Drag coordinates are in screen space, so they are converted to panel coordinates
			// before the controller maps them to a cell.
			Point point = this.panelBattleField.PointToClient(new Point(e.X, e.Y));
			// The two checks run independently, so data holding both types would set a figure and
			// a background.
			if (IsDroppingFigure(e))
			{
				this.battleFieldControler.SetFigureByMousePoint(e.Data.GetData(typeof(OnlineRpg.BattleField.Figure.LeftTopFigureChip)) as OnlineRpg.BattleField.Figure.LeftTopFigureChip, point);
				this.PanelBattleFieldFigureUpdate();
			}
			if (IsDroppingBackground(e))
			{
				this.battleFieldControler.SetBackgroundByMousePointer(e.Data.GetData(typeof(OnlineRpg.BattleField.Background)) as OnlineRpg.BattleField.Background, point);
				this.PanelBattleFieldBackgroundUpdate();
			}
		}

		private void panelBattleField_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.DisplayBattleField();
		}

		/// <summary>
		/// A left press lifts the figure under the pointer and drags it; a right press paints the
		/// selected background into the cell under the pointer. Mouse coordinates here are already
		/// relative to the panel, unlike those in the drag events.
		/// </summary>
		private void panelBattleField_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			if (e.Button == MouseButtons.Left)
			{
				OnlineRpg.BattleField.Figure.FigureChip fc = this.battleFieldControler.GetFigureByMousePointer(point);
				if (fc != null)
				{
					// Snapshot of every figure taken before the removal, so a drag that ends
					// without a drop can restore them exactly.
					string figures = this.battleFieldControler.GetFigureCsvString();
					this.battleFieldControler.RemoveFigureByMousePointer(point);
					this.PanelBattleFieldFigureUpdate();
					// The figure is taken off the field before the drag starts, so the drop
					// validation and the drop itself see an empty source cell. DoDragDrop blocks
					// until the drag ends, and panelBattleField_DragDrop places the chip again.
					// A drag that ends with no drop puts the figures back as they were.
					if (this.panelBattleField.DoDragDrop(fc.GetLeftTopFigureChip(), DragDropEffects.All) == DragDropEffects.None)
					{
						this.battleFieldControler.ReadFigureCsvString(figures);
						this.PanelBattleFieldFigureUpdate();
					}
				}
			}
			else if (e.Button == MouseButtons.Right && this.SelectedBackground != null)
			{
				// Right-click painting only works once a background has been chosen, because of
				// the null check above.
				this.battleFieldControler.SetBackgroundByMousePointer(this.SelectedBackground, point);
				this.PanelBattleFieldBackgroundUpdate();
			}
		}

		/// <summary>
		/// Called repeatedly as the pointer moves: a figure shows Move only over a cell IsValidMove
		/// accepts, which also decides whether the drop happens; backgrounds are accepted anywhere
		/// on the panel.
		/// </summary>
		private void panelBattleField_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (IsDroppingFigure(e))
			{
				Point point = this.panelBattleField.PointToClient(new Point(e.X, e.Y));
				if (this.battleFieldControler.IsValidMove(e.Data.GetData(typeof(OnlineRpg.BattleField.Figure.LeftTopFigureChip)) as OnlineRpg.BattleField.Figure.LeftTopFigureChip, point))
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			if (IsDroppingBackground(e))
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// When connected, the new figure CSV goes to the server and the panel is not redrawn here;
		/// the shown code redraws it when the connector raises updateFigureEvent and UpdateFigure
		/// reads the CSV back. Offline the panel is redrawn at once.
		/// </summary>
		private void PanelBattleFieldFigureUpdate()
		{
			if (this.clientConnector != null)
			{
				this.clientConnector.SendBattleFieldFigure(this.battleFieldControler.GetFigureCsvString());
			}
			else
			{
				this.DisplayBattleField();
			}
		}

		/// <summary>
		/// Same as the figure update, with the background CSV and updateBackgroundEvent.
		/// </summary>
		private void PanelBattleFieldBackgroundUpdate()
		{
			if (this.clientConnector != null)
			{
				this.clientConnector.SendBattleFieldBackground(this.battleFieldControler.GetBackgroundCsvString());
			}
			else
			{
				this.DisplayBattleField();
			}
		}

		public void SetCharactorName(string name)
		{
			this.labelName.Text = name;
		}

		#region Form Load/Save Event
		/// <summary>
		/// Runs before the window closes: stops listening and drops any client connection, so the
		/// properties are written in FormMain_Closed after the network has been shut down.
		/// </summary>
		private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.StopServer();
			this.Disconnect();
		}

		private void FormMain_Closed(object sender, System.EventArgs e)
		{
			// Save properties
			try
			{
				// Writes the values the Leave handlers stored in xmlProperty; failures are shown,
				// not thrown.
				this.xmlProperty.Write(this.propertyFilename);
			}
			catch (Exception exception)
			{
				WsLib.Forms.ExceptionBox.Show(exception);
			}
		}
		#endregion

		#region Client Event
		/// <summary>
		/// Handler for the connector's socket-close event: clears the reference and resets the
		/// menus without calling the connector's own Disconnect.
		/// </summary>
		private void Disconnect(object sender, OnlineRpg.Handler.ClientSocketCloseEventArgs e)
		{
			this.clientConnector = null;

			this.menuItemConnect.Enabled = true;
			this.menuItemDisconnect.Enabled = false;
		}

		/// <summary>
		/// Can be called while not connected; it then only resets the menu items.
		/// </summary>
		private void Disconnect()
		{
			if (this.clientConnector != null)
			{
				this.clientConnector.Disconnect();
				this.clientConnector = null;
			}
			this.menuItemConnect.Enabled = true;
			this.menuItemDisconnect.Enabled = false;
		}
		#endregion

		#region Server Event
		/// <summary>
		/// Does nothing when no server is running, so closing can call it unconditionally; menu
		/// states are left to the caller.
		/// </summary>
		private void StopServer()
		{
			if (this.serverConnector != null)
			{
				this.serverConnector.Stop();
				this.serverConnector = null;
			}
		}
		#endregion
	
		#region Map Event
		/// <summary>
		/// Writes only the background CSV as a single line and overwrites any existing file;
		/// figures are not saved.
		/// </summary>
		private void menuItemSaveMap_Click(object sender, System.EventArgs e)
		{
			if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				System.IO.StreamWriter sw = new StreamWriter(this.saveFileDialog.FileName, false);
				sw.WriteLine(this.battleFieldControler.GetBackgroundCsvString());
				sw.Flush();
				sw.Close();
			}
		}

		/// <summary>
		/// Reads only the first line of the chosen file as background CSV. The current background
		/// is captured first so that a file that fails to parse can be rolled back.
		/// </summary>
		private void menuItemLoadMap_Click(object sender, System.EventArgs e)
		{
			if (this.openFileDialog.ShowDialog() == DialogResult.OK)
			{
				System.IO.StreamReader sr = new StreamReader(this.openFileDialog.FileName, false);
				string backgrounds = this.battleFieldControler.GetBackgroundCsvString();
				try
				{
					this.battleFieldControler.ReadBackgroundCsvString(sr.ReadLine());
				}
				catch (Exception exception)
				{
					// A file that is not a map is reported, and the map stays as it was.
					this.battleFieldControler.ReadBackgroundCsvString(backgrounds);
					WsLib.Forms.ExceptionBox.Show(exception);
				}
				finally
				{
					sr.Close();
				}
			}
			// Runs even when the dialog was cancelled, so the unchanged background is sent or
			// redrawn again.
			this.PanelBattleFieldBackgroundUpdate();
		}

		private void menuItemClearMap_Click(object sender, System.EventArgs e)
		{
			string message = "Are you sure to clear map ?";
			string caption = "Clear Map";

			DialogResult result = System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				// A fresh controller clears figures and backgrounds; the panel is redrawn locally
				// without sending anything to a server.
				this.battleFieldControler = new OnlineRpg.BattleField.BattleFieldControler();
				this.DisplayBattleField();
			}
		}
		#endregion

		#region Window open Events
		private void menuItemFigures1_Click(object sender, System.EventArgs e)
		{
			this.ShowFigures1();
		}

		private void menuItemFigures2_Click(object sender, System.EventArgs e)
		{
			this.ShowFigures2();
		}
		#endregion

		#region Timer Event
		private void menuItemTimer_Click(object sender, System.EventArgs e)
		{
			// The first click opens a new timer window that is given this form; the next click
			// closes it. Close disposes it, so each opening builds a new instance.
			if (this.menuItemTimer.Checked == false)
			{
				this.formTimer = new FormTimer(this);
				this.formTimer.Show();
				this.menuItemTimer.Checked = true;
			}
			else
			{
				this.formTimer.Close();
				this.menuItemTimer.Checked = false;
			}
		}
		#endregion

		#region Menu Events
		/// <summary>
		/// Menu states are reset here rather than in StopServer, so closing the form leaves them
		/// alone.
		/// </summary>
		private void menuItemStopServer_Click(object sender, System.EventArgs e)
		{
			this.StopServer();
			this.menuItemStart.Enabled = true;
			this.menuItemStopServer.Enabled = false;
			this.menuItemUserList.Enabled = false;
		}

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Server messages are routed to DisplayMessage. The menus switch only after StartListening
		/// returns; if it throws, the error is shown and the menus stay as they were, while
		/// serverConnector keeps the new instance.
		/// </summary>
		private void menuItemStart_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.serverConnector = new ServerConnector();
				this.serverConnector.displayMessageHandler += new OnlineRpg.Handler.DisplayMessageHandler(this.DisplayMessage);
				this.serverConnector.StartListening();

				this.menuItemStart.Enabled = false;
				this.menuItemStopServer.Enabled = true;
				this.menuItemUserList.Enabled = true;
			}
			catch (Exception exception)
			{
				WsLib.Forms.ExceptionBox.Show(exception);
			}
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			this.formAbout.ShowDialog();
		}

		private void menuItemUserList_Click(object sender, System.EventArgs e)
		{
			if (this.serverConnector != null)
			{
				// The user list is taken once, when the window opens.
				FormUserList formUserList = new FormUserList(this.serverConnector.GetUserList());
				formUserList.Show();
			}
		}

		private void menuItemDisconnect_Click(object sender, System.EventArgs e)
		{
			this.Disconnect();
		}

		private void menuItemBackground_Click(object sender, System.EventArgs e)
		{
			this.ShowBackgroundDepot();
		}
		#endregion

		#region Ability Events
		/// <summary>
		/// Stores the value in xmlProperty under the charactor section; the file itself is written
		/// on close. Non-numeric text shows a message and leaves the stored value as it was, and
		/// the Max HP and AC handlers below work the same way.
		/// </summary>
		private void textBoxCurrentHP_Leave(object sender, System.EventArgs e)
		{
			try
			{
				this.xmlProperty.SetInt("charactor", "currentHP", Convert.ToInt32(this.textBoxCurrentHP.Text));
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Invalid value in current HP");
			}
		}

		private void textBoxMaxHP_Leave(object sender, System.EventArgs e)
		{
			try
			{
				this.xmlProperty.SetInt("charactor", "maxHP", Convert.ToInt32(this.textBoxMaxHP.Text));
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Invalid value in current MAX-HP");
			}
		}

		private void textBoxAC_Leave(object sender, System.EventArgs e)
		{
			try
			{
				this.xmlProperty.SetInt("charactor", "AC", Convert.ToInt32(this.textBoxAC.Text));
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Invalid value in current AC");
			}
		}
		#endregion

		/// <summary>
		/// May be raised from network threads; Invoke re-enters this method on the UI thread and
		/// blocks the caller until the text has been appended.
		/// </summary>
		private void DisplayMessage(object sender, OnlineRpg.Handler.DisplayMessageEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new FormMain.DisplayMessageDelegate(this.DisplayMessage), new object[] {sender, e});
			}
			else
			{
				this.textBoxMessage.AppendText(e.Message + "\r\n");
			}
		}
		private delegate void DisplayMessageDelegate(object sender, DisplayMessageEventArgs e);

		/// <summary>
		/// FormLogin builds the connector. On OK the form takes it, subscribes to its figure,
		/// background and close events, switches the menus and shows the user name. The dialog is
		/// disposed whichever way it closed, after the connector reference has been taken.
		/// </summary>
		private void menuItemConnect_Click(object sender, System.EventArgs e)
		{
			FormLogin formLogin = new FormLogin(this, new DisplayMessageHandler(this.DisplayMessage));
			if (formLogin.ShowDialog() == DialogResult.OK)
			{
				this.clientConnector = formLogin.ClientConnector;
				this.clientConnector.updateFigureEvent += new OnlineRpg.Handler.DisplayBattleFieldHandler(this.UpdateFigure);
				this.clientConnector.updateBackgroundEvent += new OnlineRpg.Handler.DisplayBattleFieldHandler(this.UpdateBackground);
				this.clientConnector.clientSocketCloseEvent += new OnlineRpg.Handler.ClientSocketCloseHandler(this.Disconnect);

				this.menuItemConnect.Enabled = false;
				this.menuItemDisconnect.Enabled = true;
				this.SetCharactorName(this.clientConnector.UserName);
			}
			formLogin.Dispose();
		}

		/// <summary>
		/// Draws the controller's bitmap straight onto the panel at its top-left corner; the bitmap
		/// is disposed right after drawing.
		/// </summary>
		private void DisplayBattleField()
		{
			Graphics graphics = this.panelBattleField.CreateGraphics();
			Bitmap bitmap = battleFieldControler.GetBitmap();
			graphics.DrawImage(bitmap, 0, 0);
			graphics.Flush();
			graphics.Dispose();
			bitmap.Dispose();
		}

		/// <summary>
		/// Replaces every figure with the CSV received through the connector and redraws.
		/// </summary>
		private void UpdateFigure(object sender, DisplayBattleFieldEventArgs e)
		{
			this.battleFieldControler.ReadFigureCsvString(e.CsvString);
			this.DisplayBattleField();
		}

		private void UpdateBackground(object sender, DisplayBattleFieldEventArgs e)
		{
			this.battleFieldControler.ReadBackgroundCsvString(e.CsvString);
			this.DisplayBattleField();
		}

		/// <summary>
		/// A null background blanks the preview with an empty 32 by 32 bitmap but leaves
		/// SelectedBackground as it was, so right-click still paints the previous choice.
		/// </summary>
		private void BackgroundSelected(object sender, OnlineRpg.Handler.BackgroundSelectEventArgs e)
		{
			if (e.Background != null)
			{
				this.pictureBoxSelectedBackground.Image = e.Background.Image;
				this.SelectedBackground = e.Background;
			}
			else
			{
				this.pictureBoxSelectedBackground.Image = new Bitmap(32,32);
			}
		}

		private void buttonShowBackgroundDepot_Click(object sender, System.EventArgs e)
		{
			this.ShowBackgroundDepot();
		}

		/// <summary>
		/// A closed tool window is disposed, so a new one is built and placed right of the main
		/// window before it is shown and focused; the other Show methods follow the same pattern.
		/// </summary>
		private void ShowFigures1()
		{
			if (this.formFigures1.IsDisposed == true)
			{
				this.formFigures1 = new FormFigures1();
				this.formFigures1.Left = this.Left + this.Width;
			}
			this.formFigures1.Show();
			this.formFigures1.Focus();
		}

		private void ShowFigures2()
		{
			if (this.formFigures2.IsDisposed == true)
			{
				this.formFigures2 = new FormFigures2();
				this.formFigures2.Left = this.Left + this.Width;
			}
			this.formFigures2.Show();
			this.formFigures2.Focus();
		}

		private void ShowFigures3()
		{
			if (this.formFigures3.IsDisposed == true)
			{
				this.formFigures3 = new FormFigures3();
				this.formFigures3.Left = this.Left + this.Width;
			}
			this.formFigures3.Show();
			this.formFigures3.Focus();
		}

		private void ShowBackgroundDepot()
		{
			if (this.formBackgroundDepot.IsDisposed == true)
			{
				this.formBackgroundDepot = new FormBackgroundDepot();
				this.formBackgroundDepot.Left = this.Left + this.Width;
				// The new instance needs its own subscription, since the one made in the
				// constructor belonged to the disposed window.
				this.formBackgroundDepot.backgroundSelected += new BackgroundSelectHandler(this.BackgroundSelected);
			}
			this.formBackgroundDepot.Show();
			this.formBackgroundDepot.Focus();
		}

		private void menuItemFigures3_Click(object sender, System.EventArgs e)
		{
			this.ShowFigures3();
		}

		private void menuItemCathaleriaWebSite_Click(object sender, System.EventArgs e)
		{
			WsLib.Internet.Browser.OpenWebPage(@"http://www.dice-world.example/");
		}

		private void menuItemHomePage_Click(object sender, System.EventArgs e)
		{
			WsLib.Internet.Browser.OpenWebPage(@"http://www.tabletop-tools.example/soft/OnlineTRPG.htm");
		}
	}
}
