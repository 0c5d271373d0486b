namespace Soldetia.Calvitec.IM
{
    partial class frmPersonDetail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("基本资料");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("联系方式");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("详细资料");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersonDetail));
            this.tvDetail = new System.Windows.Forms.TreeView();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBasicInfo = new System.Windows.Forms.Panel();
            this.btnBasicSure = new System.Windows.Forms.Button();
            this.btnUpPhoto = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtBusiness = new System.Windows.Forms.TextBox();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtUserAge = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtUserSex = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.picBoxPhoto = new System.Windows.Forms.PictureBox();
            this.label22 = new System.Windows.Forms.Label();
            this.pnlContactStly = new System.Windows.Forms.Panel();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlDetailInfo = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.txtBloodType = new System.Windows.Forms.TextBox();
            this.txtBirthDay = new System.Windows.Forms.TextBox();
            this.txtNativePlace = new System.Windows.Forms.TextBox();
            this.txtNation = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.pnlUpdatePwd = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnResetPwd = new System.Windows.Forms.Button();
            this.txtNewPwdRepeat = new System.Windows.Forms.TextBox();
            this.btnUpdatePwd = new System.Windows.Forms.Button();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.txtPrimaryPwd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlHotKey = new System.Windows.Forms.Panel();
            this.btnHotkeyCancel = new System.Windows.Forms.Button();
            this.btnHotkeySure = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbtnEnter = new System.Windows.Forms.RadioButton();
            this.rbtnCtrlEnter = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbtnCtrlAltP = new System.Windows.Forms.RadioButton();
            this.rbtnCtrlAltA = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.pnlSvrBasicSet = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.pnlServerSet = new System.Windows.Forms.Panel();
            this.btnServerSure = new System.Windows.Forms.Button();
            this.btnServerCancel = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.txtServerAddress = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.rbtnIntranet = new System.Windows.Forms.RadioButton();
            this.rbtnInternet = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.pnlBasicInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhoto)).BeginInit();
            this.pnlContactStly.SuspendLayout();
            this.pnlDetailInfo.SuspendLayout();
            this.pnlUpdatePwd.SuspendLayout();
            this.pnlHotKey.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlSvrBasicSet.SuspendLayout();
            this.pnlServerSet.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvDetail
            // 
            this.tvDetail.FullRowSelect = true;
            this.tvDetail.HideSelection = false;
            this.tvDetail.ItemHeight = 19;
            this.tvDetail.Location = new System.Drawing.Point(10, 12);
            this.tvDetail.Name = "tvDetail";
            treeNode1.Name = "节点0";
            treeNode1.Text = "基本资料";
            treeNode2.Name = "节点1";
            treeNode2.Text = "联系方式";
            treeNode3.Name = "节点2";
            treeNode3.Text = "详细资料";
            this.tvDetail.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.tvDetail.ShowRootLines = false;
            this.tvDetail.Size = new System.Drawing.Size(87, 283);
            this.tvDetail.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BackgroundImage = global::Soldetia.Calvitec.IM.Properties.Resources.资料;
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Location = new System.Drawing.Point(103, 12);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(302, 28);
            this.pnlTop.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Image = global::Soldetia.Calvitec.IM.Properties.Resources.资料1;
            this.label1.Location = new System.Drawing.Point(43, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 0;
            // 
            // pnlBasicInfo
            // 
            this.pnlBasicInfo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBasicInfo.Controls.Add(this.btnBasicSure);
            this.pnlBasicInfo.Controls.Add(this.btnUpPhoto);
            this.pnlBasicInfo.Controls.Add(this.label7);
            this.pnlBasicInfo.Controls.Add(this.label18);
            this.pnlBasicInfo.Controls.Add(this.txtBusiness);
            this.pnlBasicInfo.Controls.Add(this.txtDeptName);
            this.pnlBasicInfo.Controls.Add(this.label19);
            this.pnlBasicInfo.Controls.Add(this.txtUserAge);
            this.pnlBasicInfo.Controls.Add(this.label20);
            this.pnlBasicInfo.Controls.Add(this.txtUserSex);
            this.pnlBasicInfo.Controls.Add(this.label21);
            this.pnlBasicInfo.Controls.Add(this.txtUserName);
            this.pnlBasicInfo.Controls.Add(this.txtUserId);
            this.pnlBasicInfo.Controls.Add(this.picBoxPhoto);
            this.pnlBasicInfo.Controls.Add(this.label22);
            this.pnlBasicInfo.Location = new System.Drawing.Point(18, 423);
            this.pnlBasicInfo.Name = "pnlBasicInfo";
            this.pnlBasicInfo.Size = new System.Drawing.Size(318, 121);
            this.pnlBasicInfo.TabIndex = 3;
            // 
            // btnBasicSure
            // 
            this.btnBasicSure.Location = new System.Drawing.Point(173, 186);
            this.btnBasicSure.Name = "btnBasicSure";
            this.btnBasicSure.Size = new System.Drawing.Size(75, 23);
            this.btnBasicSure.TabIndex = 52;
            this.btnBasicSure.Text = "确定";
            this.btnBasicSure.UseVisualStyleBackColor = true;
            this.btnBasicSure.Click += new System.EventHandler(this.btnBasicSure_Click);
            // 
            // btnUpPhoto
            // 
            this.btnUpPhoto.Location = new System.Drawing.Point(68, 186);
            this.btnUpPhoto.Name = "btnUpPhoto";
            this.btnUpPhoto.Size = new System.Drawing.Size(75, 23);
            this.btnUpPhoto.TabIndex = 51;
            this.btnUpPhoto.Text = "上传";
            this.btnUpPhoto.UseVisualStyleBackColor = true;
            this.btnUpPhoto.Click += new System.EventHandler(this.btnUpPhoto_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 50;
            this.label7.Text = "性别：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(27, 154);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 48;
            this.label18.Text = "职务：";
            // 
            // txtBusiness
            // 
            this.txtBusiness.BackColor = System.Drawing.SystemColors.Window;
            this.txtBusiness.Location = new System.Drawing.Point(68, 154);
            this.txtBusiness.Name = "txtBusiness";
            this.txtBusiness.ReadOnly = true;
            this.txtBusiness.Size = new System.Drawing.Size(125, 21);
            this.txtBusiness.TabIndex = 49;
            // 
            // txtDeptName
            // 
            this.txtDeptName.BackColor = System.Drawing.SystemColors.Window;
            this.txtDeptName.Location = new System.Drawing.Point(68, 127);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.ReadOnly = true;
            this.txtDeptName.Size = new System.Drawing.Size(125, 21);
            this.txtDeptName.TabIndex = 47;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(27, 130);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 42;
            this.label19.Text = "部门：";
            // 
            // txtUserAge
            // 
            this.txtUserAge.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserAge.Location = new System.Drawing.Point(68, 101);
            this.txtUserAge.Name = "txtUserAge";
            this.txtUserAge.ReadOnly = true;
            this.txtUserAge.Size = new System.Drawing.Size(125, 21);
            this.txtUserAge.TabIndex = 46;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(27, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 12);
            this.label20.TabIndex = 41;
            this.label20.Text = "年龄：";
            // 
            // txtUserSex
            // 
            this.txtUserSex.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserSex.Location = new System.Drawing.Point(68, 75);
            this.txtUserSex.Name = "txtUserSex";
            this.txtUserSex.ReadOnly = true;
            this.txtUserSex.Size = new System.Drawing.Size(125, 21);
            this.txtUserSex.TabIndex = 45;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(27, 52);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 39;
            this.label21.Text = "姓名：";
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserName.Location = new System.Drawing.Point(68, 49);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(125, 21);
            this.txtUserName.TabIndex = 44;
            // 
            // txtUserId
            // 
            this.txtUserId.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserId.Location = new System.Drawing.Point(68, 23);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.ReadOnly = true;
            this.txtUserId.Size = new System.Drawing.Size(125, 21);
            this.txtUserId.TabIndex = 43;
            // 
            // picBoxPhoto
            // 
            this.picBoxPhoto.Location = new System.Drawing.Point(219, 23);
            this.picBoxPhoto.Name = "picBoxPhoto";
            this.picBoxPhoto.Size = new System.Drawing.Size(63, 63);
            this.picBoxPhoto.TabIndex = 40;
            this.picBoxPhoto.TabStop = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(27, 26);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(41, 12);
            this.label22.TabIndex = 38;
            this.label22.Text = "账号：";
            // 
            // pnlContactStly
            // 
            this.pnlContactStly.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContactStly.Controls.Add(this.txtAddress);
            this.pnlContactStly.Controls.Add(this.txtPhone);
            this.pnlContactStly.Controls.Add(this.txtMobile);
            this.pnlContactStly.Controls.Add(this.txtEmail);
            this.pnlContactStly.Controls.Add(this.label8);
            this.pnlContactStly.Controls.Add(this.label9);
            this.pnlContactStly.Controls.Add(this.label10);
            this.pnlContactStly.Controls.Add(this.label11);
            this.pnlContactStly.Location = new System.Drawing.Point(18, 70);
            this.pnlContactStly.Name = "pnlContactStly";
            this.pnlContactStly.Size = new System.Drawing.Size(284, 48);
            this.pnlContactStly.TabIndex = 4;
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress.Location = new System.Drawing.Point(92, 100);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(125, 67);
            this.txtAddress.TabIndex = 53;
            // 
            // txtPhone
            // 
            this.txtPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtPhone.Location = new System.Drawing.Point(92, 48);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(125, 21);
            this.txtPhone.TabIndex = 52;
            // 
            // txtMobile
            // 
            this.txtMobile.BackColor = System.Drawing.SystemColors.Window;
            this.txtMobile.Location = new System.Drawing.Point(92, 22);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.ReadOnly = true;
            this.txtMobile.Size = new System.Drawing.Size(125, 21);
            this.txtMobile.TabIndex = 51;
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmail.Location = new System.Drawing.Point(92, 74);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            this.txtEmail.Size = new System.Drawing.Size(125, 21);
            this.txtEmail.TabIndex = 50;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 103);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "家庭地址：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "联系电话：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(27, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 47;
            this.label10.Text = "手机号码：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(27, 77);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 46;
            this.label11.Text = "电子邮件：";
            // 
            // pnlDetailInfo
            // 
            this.pnlDetailInfo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlDetailInfo.Controls.Add(this.label14);
            this.pnlDetailInfo.Controls.Add(this.txtRemark);
            this.pnlDetailInfo.Controls.Add(this.txtBloodType);
            this.pnlDetailInfo.Controls.Add(this.txtBirthDay);
            this.pnlDetailInfo.Controls.Add(this.txtNativePlace);
            this.pnlDetailInfo.Controls.Add(this.txtNation);
            this.pnlDetailInfo.Controls.Add(this.label12);
            this.pnlDetailInfo.Controls.Add(this.label13);
            this.pnlDetailInfo.Controls.Add(this.label15);
            this.pnlDetailInfo.Controls.Add(this.label16);
            this.pnlDetailInfo.Location = new System.Drawing.Point(18, 7);
            this.pnlDetailInfo.Name = "pnlDetailInfo";
            this.pnlDetailInfo.Size = new System.Drawing.Size(284, 50);
            this.pnlDetailInfo.TabIndex = 5;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(26, 125);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 65;
            this.label14.Text = "备注：";
            // 
            // txtRemark
            // 
            this.txtRemark.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemark.Location = new System.Drawing.Point(91, 122);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.ReadOnly = true;
            this.txtRemark.Size = new System.Drawing.Size(125, 67);
            this.txtRemark.TabIndex = 64;
            // 
            // txtBloodType
            // 
            this.txtBloodType.BackColor = System.Drawing.SystemColors.Window;
            this.txtBloodType.Location = new System.Drawing.Point(91, 96);
            this.txtBloodType.Name = "txtBloodType";
            this.txtBloodType.ReadOnly = true;
            this.txtBloodType.Size = new System.Drawing.Size(125, 21);
            this.txtBloodType.TabIndex = 63;
            // 
            // txtBirthDay
            // 
            this.txtBirthDay.BackColor = System.Drawing.SystemColors.Window;
            this.txtBirthDay.Location = new System.Drawing.Point(91, 70);
            this.txtBirthDay.Name = "txtBirthDay";
            this.txtBirthDay.ReadOnly = true;
            this.txtBirthDay.Size = new System.Drawing.Size(125, 21);
            this.txtBirthDay.TabIndex = 62;
            // 
            // txtNativePlace
            // 
            this.txtNativePlace.BackColor = System.Drawing.SystemColors.Window;
            this.txtNativePlace.Location = new System.Drawing.Point(91, 44);
            this.txtNativePlace.Name = "txtNativePlace";
            this.txtNativePlace.ReadOnly = true;
            this.txtNativePlace.Size = new System.Drawing.Size(125, 21);
            this.txtNativePlace.TabIndex = 61;
            // 
            // txtNation
            // 
            this.txtNation.BackColor = System.Drawing.SystemColors.Window;
            this.txtNation.Location = new System.Drawing.Point(91, 18);
            this.txtNation.Name = "txtNation";
            this.txtNation.ReadOnly = true;
            this.txtNation.Size = new System.Drawing.Size(125, 21);
            this.txtNation.TabIndex = 60;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(26, 99);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 59;
            this.label12.Text = "血型：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(26, 73);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 58;
            this.label13.Text = "生日：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(26, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 57;
            this.label15.Text = "籍贯：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(26, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 56;
            this.label16.Text = "民族：";
            // 
            // pnlUpdatePwd
            // 
            this.pnlUpdatePwd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlUpdatePwd.Controls.Add(this.label17);
            this.pnlUpdatePwd.Controls.Add(this.label6);
            this.pnlUpdatePwd.Controls.Add(this.label5);
            this.pnlUpdatePwd.Controls.Add(this.btnResetPwd);
            this.pnlUpdatePwd.Controls.Add(this.txtNewPwdRepeat);
            this.pnlUpdatePwd.Controls.Add(this.btnUpdatePwd);
            this.pnlUpdatePwd.Controls.Add(this.txtNewPwd);
            this.pnlUpdatePwd.Controls.Add(this.txtPrimaryPwd);
            this.pnlUpdatePwd.Controls.Add(this.label4);
            this.pnlUpdatePwd.Controls.Add(this.label3);
            this.pnlUpdatePwd.Controls.Add(this.label2);
            this.pnlUpdatePwd.Location = new System.Drawing.Point(342, 353);
            this.pnlUpdatePwd.Name = "pnlUpdatePwd";
            this.pnlUpdatePwd.Size = new System.Drawing.Size(273, 192);
            this.pnlUpdatePwd.TabIndex = 6;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(214, 105);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 4;
            this.label17.Text = "15位以内";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(214, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "15位以内";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(214, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "15位以内";
            // 
            // btnResetPwd
            // 
            this.btnResetPwd.Location = new System.Drawing.Point(153, 148);
            this.btnResetPwd.Name = "btnResetPwd";
            this.btnResetPwd.Size = new System.Drawing.Size(75, 23);
            this.btnResetPwd.TabIndex = 3;
            this.btnResetPwd.Text = "重置";
            this.btnResetPwd.UseVisualStyleBackColor = true;
            this.btnResetPwd.Click += new System.EventHandler(this.btnResetPwd_Click);
            // 
            // txtNewPwdRepeat
            // 
            this.txtNewPwdRepeat.Location = new System.Drawing.Point(96, 102);
            this.txtNewPwdRepeat.MaxLength = 15;
            this.txtNewPwdRepeat.Name = "txtNewPwdRepeat";
            this.txtNewPwdRepeat.PasswordChar = '*';
            this.txtNewPwdRepeat.Size = new System.Drawing.Size(104, 21);
            this.txtNewPwdRepeat.TabIndex = 1;
            // 
            // btnUpdatePwd
            // 
            this.btnUpdatePwd.Location = new System.Drawing.Point(50, 148);
            this.btnUpdatePwd.Name = "btnUpdatePwd";
            this.btnUpdatePwd.Size = new System.Drawing.Size(75, 23);
            this.btnUpdatePwd.TabIndex = 2;
            this.btnUpdatePwd.Text = "修改";
            this.btnUpdatePwd.UseVisualStyleBackColor = true;
            this.btnUpdatePwd.Click += new System.EventHandler(this.btnUpdatePwd_Click);
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new System.Drawing.Point(96, 68);
            this.txtNewPwd.MaxLength = 15;
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '*';
            this.txtNewPwd.Size = new System.Drawing.Size(104, 21);
            this.txtNewPwd.TabIndex = 1;
            // 
            // txtPrimaryPwd
            // 
            this.txtPrimaryPwd.Location = new System.Drawing.Point(96, 33);
            this.txtPrimaryPwd.MaxLength = 15;
            this.txtPrimaryPwd.Name = "txtPrimaryPwd";
            this.txtPrimaryPwd.PasswordChar = '*';
            this.txtPrimaryPwd.Size = new System.Drawing.Size(104, 21);
            this.txtPrimaryPwd.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "再一次输入";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "输入新密码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "输入旧密码";
            // 
            // pnlHotKey
            // 
            this.pnlHotKey.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlHotKey.Controls.Add(this.btnHotkeyCancel);
            this.pnlHotKey.Controls.Add(this.btnHotkeySure);
            this.pnlHotKey.Controls.Add(this.panel3);
            this.pnlHotKey.Controls.Add(this.panel2);
            this.pnlHotKey.Controls.Add(this.label24);
            this.pnlHotKey.Controls.Add(this.label23);
            this.pnlHotKey.Location = new System.Drawing.Point(337, 144);
            this.pnlHotKey.Name = "pnlHotKey";
            this.pnlHotKey.Size = new System.Drawing.Size(284, 194);
            this.pnlHotKey.TabIndex = 7;
            // 
            // btnHotkeyCancel
            // 
            this.btnHotkeyCancel.Location = new System.Drawing.Point(156, 147);
            this.btnHotkeyCancel.Name = "btnHotkeyCancel";
            this.btnHotkeyCancel.Size = new System.Drawing.Size(75, 23);
            this.btnHotkeyCancel.TabIndex = 3;
            this.btnHotkeyCancel.Text = "取消";
            this.btnHotkeyCancel.UseVisualStyleBackColor = true;
            this.btnHotkeyCancel.Click += new System.EventHandler(this.btnHotkeyCancel_Click);
            // 
            // btnHotkeySure
            // 
            this.btnHotkeySure.Location = new System.Drawing.Point(30, 147);
            this.btnHotkeySure.Name = "btnHotkeySure";
            this.btnHotkeySure.Size = new System.Drawing.Size(75, 23);
            this.btnHotkeySure.TabIndex = 3;
            this.btnHotkeySure.Text = "确定";
            this.btnHotkeySure.UseVisualStyleBackColor = true;
            this.btnHotkeySure.Click += new System.EventHandler(this.btnHotkeySure_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbtnEnter);
            this.panel3.Controls.Add(this.rbtnCtrlEnter);
            this.panel3.Location = new System.Drawing.Point(74, 74);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 39);
            this.panel3.TabIndex = 2;
            // 
            // rbtnEnter
            // 
            this.rbtnEnter.AutoSize = true;
            this.rbtnEnter.Checked = true;
            this.rbtnEnter.Location = new System.Drawing.Point(101, 12);
            this.rbtnEnter.Name = "rbtnEnter";
            this.rbtnEnter.Size = new System.Drawing.Size(89, 16);
            this.rbtnEnter.TabIndex = 1;
            this.rbtnEnter.TabStop = true;
            this.rbtnEnter.Text = "回车(Enter)";
            this.rbtnEnter.UseVisualStyleBackColor = true;
            // 
            // rbtnCtrlEnter
            // 
            this.rbtnCtrlEnter.AutoSize = true;
            this.rbtnCtrlEnter.Location = new System.Drawing.Point(13, 12);
            this.rbtnCtrlEnter.Name = "rbtnCtrlEnter";
            this.rbtnCtrlEnter.Size = new System.Drawing.Size(83, 16);
            this.rbtnCtrlEnter.TabIndex = 0;
            this.rbtnCtrlEnter.Text = "Ctrl+Enter";
            this.rbtnCtrlEnter.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbtnCtrlAltP);
            this.panel2.Controls.Add(this.rbtnCtrlAltA);
            this.panel2.Location = new System.Drawing.Point(74, 29);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 39);
            this.panel2.TabIndex = 2;
            // 
            // rbtnCtrlAltP
            // 
            this.rbtnCtrlAltP.AutoSize = true;
            this.rbtnCtrlAltP.Location = new System.Drawing.Point(101, 12);
            this.rbtnCtrlAltP.Name = "rbtnCtrlAltP";
            this.rbtnCtrlAltP.Size = new System.Drawing.Size(83, 16);
            this.rbtnCtrlAltP.TabIndex = 1;
            this.rbtnCtrlAltP.Text = "Ctrl+Alt+P";
            this.rbtnCtrlAltP.UseVisualStyleBackColor = true;
            // 
            // rbtnCtrlAltA
            // 
            this.rbtnCtrlAltA.AutoSize = true;
            this.rbtnCtrlAltA.Checked = true;
            this.rbtnCtrlAltA.Location = new System.Drawing.Point(13, 12);
            this.rbtnCtrlAltA.Name = "rbtnCtrlAltA";
            this.rbtnCtrlAltA.Size = new System.Drawing.Size(83, 16);
            this.rbtnCtrlAltA.TabIndex = 0;
            this.rbtnCtrlAltA.TabStop = true;
            this.rbtnCtrlAltA.Text = "Ctrl+Alt+A";
            this.rbtnCtrlAltA.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(9, 87);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 1;
            this.label24.Text = "发送热键";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(11, 41);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "截屏热键";
            // 
            // pnlSvrBasicSet
            // 
            this.pnlSvrBasicSet.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlSvrBasicSet.Controls.Add(this.label27);
            this.pnlSvrBasicSet.Controls.Add(this.label26);
            this.pnlSvrBasicSet.Controls.Add(this.label25);
            this.pnlSvrBasicSet.Location = new System.Drawing.Point(357, 12);
            this.pnlSvrBasicSet.Name = "pnlSvrBasicSet";
            this.pnlSvrBasicSet.Size = new System.Drawing.Size(258, 112);
            this.pnlSvrBasicSet.TabIndex = 8;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(37, 91);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 0;
            this.label27.Text = "消息设置";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(37, 65);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 12);
            this.label26.TabIndex = 0;
            this.label26.Text = "最近联系人";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(37, 36);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 0;
            this.label25.Text = "窗口风格";
            // 
            // pnlServerSet
            // 
            this.pnlServerSet.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlServerSet.Controls.Add(this.btnServerSure);
            this.pnlServerSet.Controls.Add(this.btnServerCancel);
            this.pnlServerSet.Controls.Add(this.label30);
            this.pnlServerSet.Controls.Add(this.txtServerPort);
            this.pnlServerSet.Controls.Add(this.txtServerAddress);
            this.pnlServerSet.Controls.Add(this.label29);
            this.pnlServerSet.Controls.Add(this.label28);
            this.pnlServerSet.Controls.Add(this.rbtnIntranet);
            this.pnlServerSet.Controls.Add(this.rbtnInternet);
            this.pnlServerSet.Location = new System.Drawing.Point(18, 124);
            this.pnlServerSet.Name = "pnlServerSet";
            this.pnlServerSet.Size = new System.Drawing.Size(292, 227);
            this.pnlServerSet.TabIndex = 9;
            // 
            // btnServerSure
            // 
            this.btnServerSure.Location = new System.Drawing.Point(45, 184);
            this.btnServerSure.Name = "btnServerSure";
            this.btnServerSure.Size = new System.Drawing.Size(75, 23);
            this.btnServerSure.TabIndex = 4;
            this.btnServerSure.Text = "确定";
            this.btnServerSure.UseVisualStyleBackColor = true;
            this.btnServerSure.Click += new System.EventHandler(this.btnServerSure_Click);
            // 
            // btnServerCancel
            // 
            this.btnServerCancel.Location = new System.Drawing.Point(160, 184);
            this.btnServerCancel.Name = "btnServerCancel";
            this.btnServerCancel.Size = new System.Drawing.Size(75, 23);
            this.btnServerCancel.TabIndex = 4;
            this.btnServerCancel.Text = "取消";
            this.btnServerCancel.UseVisualStyleBackColor = true;
            this.btnServerCancel.Click += new System.EventHandler(this.btnServerCancel_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(23, 121);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(77, 12);
            this.label30.TabIndex = 3;
            this.label30.Text = "服务监听端口";
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(118, 118);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(140, 21);
            this.txtServerPort.TabIndex = 2;
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.Location = new System.Drawing.Point(118, 77);
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.Size = new System.Drawing.Size(140, 21);
            this.txtServerAddress.TabIndex = 2;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(21, 80);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 1;
            this.label29.Text = "服务器地址";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(23, 32);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 12);
            this.label28.TabIndex = 1;
            this.label28.Text = "网络配置";
            // 
            // rbtnIntranet
            // 
            this.rbtnIntranet.AutoSize = true;
            this.rbtnIntranet.Location = new System.Drawing.Point(196, 30);
            this.rbtnIntranet.Name = "rbtnIntranet";
            this.rbtnIntranet.Size = new System.Drawing.Size(47, 16);
            this.rbtnIntranet.TabIndex = 0;
            this.rbtnIntranet.Text = "内网";
            this.rbtnIntranet.UseVisualStyleBackColor = true;
            // 
            // rbtnInternet
            // 
            this.rbtnInternet.AutoSize = true;
            this.rbtnInternet.Checked = true;
            this.rbtnInternet.Location = new System.Drawing.Point(126, 30);
            this.rbtnInternet.Name = "rbtnInternet";
            this.rbtnInternet.Size = new System.Drawing.Size(47, 16);
            this.rbtnInternet.TabIndex = 0;
            this.rbtnInternet.TabStop = true;
            this.rbtnInternet.Text = "外网";
            this.rbtnInternet.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlBasicInfo);
            this.panel1.Controls.Add(this.pnlDetailInfo);
            this.panel1.Controls.Add(this.pnlHotKey);
            this.panel1.Controls.Add(this.pnlSvrBasicSet);
            this.panel1.Controls.Add(this.pnlUpdatePwd);
            this.panel1.Controls.Add(this.pnlServerSet);
            this.panel1.Controls.Add(this.pnlContactStly);
            this.panel1.Location = new System.Drawing.Point(103, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(624, 575);
            this.panel1.TabIndex = 10;
            // 
            // frmPersonDetail
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(837, 609);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tvDetail);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPersonDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看用户信息";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBasicInfo.ResumeLayout(false);
            this.pnlBasicInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhoto)).EndInit();
            this.pnlContactStly.ResumeLayout(false);
            this.pnlContactStly.PerformLayout();
            this.pnlDetailInfo.ResumeLayout(false);
            this.pnlDetailInfo.PerformLayout();
            this.pnlUpdatePwd.ResumeLayout(false);
            this.pnlUpdatePwd.PerformLayout();
            this.pnlHotKey.ResumeLayout(false);
            this.pnlHotKey.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlSvrBasicSet.ResumeLayout(false);
            this.pnlSvrBasicSet.PerformLayout();
            this.pnlServerSet.ResumeLayout(false);
            this.pnlServerSet.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView tvDetail;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlBasicInfo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtBusiness;
        private System.Windows.Forms.TextBox txtDeptName;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtUserAge;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtUserSex;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.PictureBox picBoxPhoto;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel pnlContactStly;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel pnlDetailInfo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.TextBox txtBloodType;
        private System.Windows.Forms.TextBox txtBirthDay;
        private System.Windows.Forms.TextBox txtNativePlace;
        private System.Windows.Forms.TextBox txtNation;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel pnlUpdatePwd;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnResetPwd;
        private System.Windows.Forms.Button btnUpdatePwd;
        private System.Windows.Forms.TextBox txtNewPwdRepeat;
        private System.Windows.Forms.TextBox txtNewPwd;
        private System.Windows.Forms.TextBox txtPrimaryPwd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlHotKey;
        private System.Windows.Forms.Button btnHotkeyCancel;
        private System.Windows.Forms.Button btnHotkeySure;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbtnEnter;
        private System.Windows.Forms.RadioButton rbtnCtrlEnter;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbtnCtrlAltP;
        private System.Windows.Forms.RadioButton rbtnCtrlAltA;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel pnlSvrBasicSet;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel pnlServerSet;
        private System.Windows.Forms.Button btnServerSure;
        private System.Windows.Forms.Button btnServerCancel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.TextBox txtServerAddress;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.RadioButton rbtnIntranet;
        private System.Windows.Forms.RadioButton rbtnInternet;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnBasicSure;
        private System.Windows.Forms.Button btnUpPhoto;
    }
}
