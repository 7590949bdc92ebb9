/*
 * Runs a modal dialog for choosing which floors one card in an ElevatorFile can reach, across one
 * or two boards of 16 relay checkboxes. The constructor copies the board mappings, names the
 * checkboxes through RelayMapper and pre-checks them from the card's TotalFloorAccess. On load,
 * two radio buttons switch between the two overlapping checkbox panels, and Select All and Clear
 * All act only on the panel that is showing. OK writes the checkbox states into RelayAccess and,
 * when the second board is enabled, into RelayAccessUpper, then closes with DialogResult.OK so the
 * caller can read those properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JobFile;
using System.Drawing;

namespace SecurityInterfacer
{
    public class ModifyFloors : Form
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel6 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSetFloors = new System.Windows.Forms.Button();
            this.pnlRelay2 = new System.Windows.Forms.Panel();
            this.chkRelay17 = new System.Windows.Forms.CheckBox();
            this.chkRelay18 = new System.Windows.Forms.CheckBox();
            this.chkRelay19 = new System.Windows.Forms.CheckBox();
            this.chkRelay20 = new System.Windows.Forms.CheckBox();
            this.chkRelay21 = new System.Windows.Forms.CheckBox();
            this.chkRelay22 = new System.Windows.Forms.CheckBox();
            this.chkRelay23 = new System.Windows.Forms.CheckBox();
            this.chkRelay24 = new System.Windows.Forms.CheckBox();
            this.chkRelay25 = new System.Windows.Forms.CheckBox();
            this.chkRelay26 = new System.Windows.Forms.CheckBox();
            this.chkRelay27 = new System.Windows.Forms.CheckBox();
            this.chkRelay28 = new System.Windows.Forms.CheckBox();
            this.chkRelay29 = new System.Windows.Forms.CheckBox();
            this.chkRelay30 = new System.Windows.Forms.CheckBox();
            this.chkRelay31 = new System.Windows.Forms.CheckBox();
            this.chkRelay32 = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rdbLower = new System.Windows.Forms.RadioButton();
            this.rdbUpper = new System.Windows.Forms.RadioButton();
            this.pnlRelay = new System.Windows.Forms.Panel();
            this.chkRelay1 = new System.Windows.Forms.CheckBox();
            this.chkRelay2 = new System.Windows.Forms.CheckBox();
            this.chkRelay3 = new System.Windows.Forms.CheckBox();
            this.chkRelay4 = new System.Windows.Forms.CheckBox();
            this.chkRelay5 = new System.Windows.Forms.CheckBox();
            this.chkRelay6 = new System.Windows.Forms.CheckBox();
            this.chkRelay7 = new System.Windows.Forms.CheckBox();
            this.chkRelay8 = new System.Windows.Forms.CheckBox();
            this.chkRelay9 = new System.Windows.Forms.CheckBox();
            this.chkRelay10 = new System.Windows.Forms.CheckBox();
            this.chkRelay11 = new System.Windows.Forms.CheckBox();
            this.chkRelay12 = new System.Windows.Forms.CheckBox();
            this.chkRelay13 = new System.Windows.Forms.CheckBox();
            this.chkRelay14 = new System.Windows.Forms.CheckBox();
            this.chkRelay15 = new System.Windows.Forms.CheckBox();
            this.chkRelay16 = new System.Windows.Forms.CheckBox();
            this.panel6.SuspendLayout();
            this.pnlRelay2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlRelay.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.btnCancel);
            this.panel6.Controls.Add(this.btnSetFloors);
            this.panel6.Controls.Add(this.pnlRelay2);
            this.panel6.Controls.Add(this.panel1);
            this.panel6.Controls.Add(this.panel4);
            this.panel6.Controls.Add(this.pnlRelay);
            this.panel6.Location = new System.Drawing.Point(0, -1);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(326, 183);
            this.panel6.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.Location = new System.Drawing.Point(83, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "Floors that Code has Access to:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(236, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSetFloors
            // 
            this.btnSetFloors.Location = new System.Drawing.Point(236, 112);
            this.btnSetFloors.Name = "btnSetFloors";
            this.btnSetFloors.Size = new System.Drawing.Size(75, 23);
            this.btnSetFloors.TabIndex = 9;
            this.btnSetFloors.Text = "OK";
            this.btnSetFloors.UseVisualStyleBackColor = true;
            this.btnSetFloors.Click += new System.EventHandler(this.btnSetFloors_Click);
            // 
            // pnlRelay2
            // 
            this.pnlRelay2.Controls.Add(this.chkRelay17);
            this.pnlRelay2.Controls.Add(this.chkRelay18);
            this.pnlRelay2.Controls.Add(this.chkRelay19);
            this.pnlRelay2.Controls.Add(this.chkRelay20);
            this.pnlRelay2.Controls.Add(this.chkRelay21);
            this.pnlRelay2.Controls.Add(this.chkRelay22);
            this.pnlRelay2.Controls.Add(this.chkRelay23);
            this.pnlRelay2.Controls.Add(this.chkRelay24);
            this.pnlRelay2.Controls.Add(this.chkRelay25);
            this.pnlRelay2.Controls.Add(this.chkRelay26);
            this.pnlRelay2.Controls.Add(this.chkRelay27);
            this.pnlRelay2.Controls.Add(this.chkRelay28);
            this.pnlRelay2.Controls.Add(this.chkRelay29);
            this.pnlRelay2.Controls.Add(this.chkRelay30);
            this.pnlRelay2.Controls.Add(this.chkRelay31);
            this.pnlRelay2.Controls.Add(this.chkRelay32);
            this.pnlRelay2.Location = new System.Drawing.Point(15, 29);
            this.pnlRelay2.Name = "pnlRelay2";
            this.pnlRelay2.Size = new System.Drawing.Size(296, 78);
            this.pnlRelay2.TabIndex = 4;
            // 
            // chkRelay17
            // 
            this.chkRelay17.AutoSize = true;
            this.chkRelay17.Location = new System.Drawing.Point(3, 5);
            this.chkRelay17.Name = "chkRelay17";
            this.chkRelay17.Size = new System.Drawing.Size(64, 17);
            this.chkRelay17.TabIndex = 0;
            this.chkRelay17.Text = "Floor 17";
            this.chkRelay17.UseVisualStyleBackColor = true;
            // 
            // chkRelay18
            // 
            this.chkRelay18.AutoSize = true;
            this.chkRelay18.Location = new System.Drawing.Point(3, 22);
            this.chkRelay18.Name = "chkRelay18";
            this.chkRelay18.Size = new System.Drawing.Size(64, 17);
            this.chkRelay18.TabIndex = 1;
            this.chkRelay18.Text = "Floor 18";
            this.chkRelay18.UseVisualStyleBackColor = true;
            // 
            // chkRelay19
            // 
            this.chkRelay19.AutoSize = true;
            this.chkRelay19.Location = new System.Drawing.Point(3, 39);
            this.chkRelay19.Name = "chkRelay19";
            this.chkRelay19.Size = new System.Drawing.Size(64, 17);
            this.chkRelay19.TabIndex = 2;
            this.chkRelay19.Text = "Floor 19";
            this.chkRelay19.UseVisualStyleBackColor = true;
            // 
            // chkRelay20
            // 
            this.chkRelay20.AutoSize = true;
            this.chkRelay20.Location = new System.Drawing.Point(3, 56);
            this.chkRelay20.Name = "chkRelay20";
            this.chkRelay20.Size = new System.Drawing.Size(64, 17);
            this.chkRelay20.TabIndex = 3;
            this.chkRelay20.Text = "Floor 20";
            this.chkRelay20.UseVisualStyleBackColor = true;
            // 
            // chkRelay21
            // 
            this.chkRelay21.AutoSize = true;
            this.chkRelay21.Location = new System.Drawing.Point(77, 5);
            this.chkRelay21.Name = "chkRelay21";
            this.chkRelay21.Size = new System.Drawing.Size(64, 17);
            this.chkRelay21.TabIndex = 4;
            this.chkRelay21.Text = "Floor 21";
            this.chkRelay21.UseVisualStyleBackColor = true;
            // 
            // chkRelay22
            // 
            this.chkRelay22.AutoSize = true;
            this.chkRelay22.Location = new System.Drawing.Point(77, 22);
            this.chkRelay22.Name = "chkRelay22";
            this.chkRelay22.Size = new System.Drawing.Size(64, 17);
            this.chkRelay22.TabIndex = 5;
            this.chkRelay22.Text = "Floor 22";
            this.chkRelay22.UseVisualStyleBackColor = true;
            // 
            // chkRelay23
            // 
            this.chkRelay23.AutoSize = true;
            this.chkRelay23.Location = new System.Drawing.Point(77, 39);
            this.chkRelay23.Name = "chkRelay23";
            this.chkRelay23.Size = new System.Drawing.Size(64, 17);
            this.chkRelay23.TabIndex = 6;
            this.chkRelay23.Text = "Floor 23";
            this.chkRelay23.UseVisualStyleBackColor = true;
            // 
            // chkRelay24
            // 
            this.chkRelay24.AutoSize = true;
            this.chkRelay24.Location = new System.Drawing.Point(77, 56);
            this.chkRelay24.Name = "chkRelay24";
            this.chkRelay24.Size = new System.Drawing.Size(64, 17);
            this.chkRelay24.TabIndex = 7;
            this.chkRelay24.Text = "Floor 24";
            this.chkRelay24.UseVisualStyleBackColor = true;
            // 
            // chkRelay25
            // 
            this.chkRelay25.AutoSize = true;
            this.chkRelay25.Location = new System.Drawing.Point(151, 5);
            this.chkRelay25.Name = "chkRelay25";
            this.chkRelay25.Size = new System.Drawing.Size(64, 17);
            this.chkRelay25.TabIndex = 8;
            this.chkRelay25.Text = "Floor 25";
            this.chkRelay25.UseVisualStyleBackColor = true;
            // 
            // chkRelay26
            // 
            this.chkRelay26.AutoSize = true;
            this.chkRelay26.Location = new System.Drawing.Point(151, 22);
            this.chkRelay26.Name = "chkRelay26";
            this.chkRelay26.Size = new System.Drawing.Size(64, 17);
            this.chkRelay26.TabIndex = 9;
            this.chkRelay26.Text = "Floor 26";
            this.chkRelay26.UseVisualStyleBackColor = true;
            // 
            // chkRelay27
            // 
            this.chkRelay27.AutoSize = true;
            this.chkRelay27.Location = new System.Drawing.Point(151, 39);
            this.chkRelay27.Name = "chkRelay27";
            this.chkRelay27.Size = new System.Drawing.Size(64, 17);
            this.chkRelay27.TabIndex = 10;
            this.chkRelay27.Text = "Floor 27";
            this.chkRelay27.UseVisualStyleBackColor = true;
            // 
            // chkRelay28
            // 
            this.chkRelay28.AutoSize = true;
            this.chkRelay28.Location = new System.Drawing.Point(151, 56);
            this.chkRelay28.Name = "chkRelay28";
            this.chkRelay28.Size = new System.Drawing.Size(64, 17);
            this.chkRelay28.TabIndex = 11;
            this.chkRelay28.Text = "Floor 28";
            this.chkRelay28.UseVisualStyleBackColor = true;
            // 
            // chkRelay29
            // 
            this.chkRelay29.AutoSize = true;
            this.chkRelay29.Location = new System.Drawing.Point(225, 5);
            this.chkRelay29.Name = "chkRelay29";
            this.chkRelay29.Size = new System.Drawing.Size(64, 17);
            this.chkRelay29.TabIndex = 12;
            this.chkRelay29.Text = "Floor 29";
            this.chkRelay29.UseVisualStyleBackColor = true;
            // 
            // chkRelay30
            // 
            this.chkRelay30.AutoSize = true;
            this.chkRelay30.Location = new System.Drawing.Point(225, 22);
            this.chkRelay30.Name = "chkRelay30";
            this.chkRelay30.Size = new System.Drawing.Size(64, 17);
            this.chkRelay30.TabIndex = 13;
            this.chkRelay30.Text = "Floor 30";
            this.chkRelay30.UseVisualStyleBackColor = true;
            // 
            // chkRelay31
            // 
            this.chkRelay31.AutoSize = true;
            this.chkRelay31.Location = new System.Drawing.Point(225, 39);
            this.chkRelay31.Name = "chkRelay31";
            this.chkRelay31.Size = new System.Drawing.Size(64, 17);
            this.chkRelay31.TabIndex = 14;
            this.chkRelay31.Text = "Floor 31";
            this.chkRelay31.UseVisualStyleBackColor = true;
            // 
            // chkRelay32
            // 
            this.chkRelay32.AutoSize = true;
            this.chkRelay32.Location = new System.Drawing.Point(225, 56);
            this.chkRelay32.Name = "chkRelay32";
            this.chkRelay32.Size = new System.Drawing.Size(64, 17);
            this.chkRelay32.TabIndex = 15;
            this.chkRelay32.Text = "Floor 32";
            this.chkRelay32.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClearAll);
            this.panel1.Controls.Add(this.btnSelectAll);
            this.panel1.Location = new System.Drawing.Point(15, 112);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(215, 26);
            this.panel1.TabIndex = 6;
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClearAll.Location = new System.Drawing.Point(113, 2);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(75, 23);
            this.btnClearAll.TabIndex = 1;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSelectAll.Location = new System.Drawing.Point(26, 2);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rdbLower);
            this.panel4.Controls.Add(this.rdbUpper);
            this.panel4.Location = new System.Drawing.Point(15, 144);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(215, 26);
            this.panel4.TabIndex = 7;
            // 
            // rdbLower
            // 
            this.rdbLower.AutoSize = true;
            this.rdbLower.Location = new System.Drawing.Point(3, 4);
            this.rdbLower.Name = "rdbLower";
            this.rdbLower.Size = new System.Drawing.Size(89, 17);
            this.rdbLower.TabIndex = 0;
            this.rdbLower.TabStop = true;
            this.rdbLower.Text = "First Floor Set";
            this.rdbLower.UseVisualStyleBackColor = true;
            // 
            // rdbUpper
            // 
            this.rdbUpper.AutoSize = true;
            this.rdbUpper.Location = new System.Drawing.Point(94, 4);
            this.rdbUpper.Name = "rdbUpper";
            this.rdbUpper.Size = new System.Drawing.Size(107, 17);
            this.rdbUpper.TabIndex = 1;
            this.rdbUpper.TabStop = true;
            this.rdbUpper.Text = "Second Floor Set";
            this.rdbUpper.UseVisualStyleBackColor = true;
            // 
            // pnlRelay
            // 
            this.pnlRelay.Controls.Add(this.chkRelay1);
            this.pnlRelay.Controls.Add(this.chkRelay2);
            this.pnlRelay.Controls.Add(this.chkRelay3);
            this.pnlRelay.Controls.Add(this.chkRelay4);
            this.pnlRelay.Controls.Add(this.chkRelay5);
            this.pnlRelay.Controls.Add(this.chkRelay6);
            this.pnlRelay.Controls.Add(this.chkRelay7);
            this.pnlRelay.Controls.Add(this.chkRelay8);
            this.pnlRelay.Controls.Add(this.chkRelay9);
            this.pnlRelay.Controls.Add(this.chkRelay10);
            this.pnlRelay.Controls.Add(this.chkRelay11);
            this.pnlRelay.Controls.Add(this.chkRelay12);
            this.pnlRelay.Controls.Add(this.chkRelay13);
            this.pnlRelay.Controls.Add(this.chkRelay14);
            this.pnlRelay.Controls.Add(this.chkRelay15);
            this.pnlRelay.Controls.Add(this.chkRelay16);
            this.pnlRelay.Location = new System.Drawing.Point(15, 29);
            this.pnlRelay.Name = "pnlRelay";
            this.pnlRelay.Size = new System.Drawing.Size(296, 78);
            this.pnlRelay.TabIndex = 6;
            // 
            // chkRelay1
            // 
            this.chkRelay1.AutoSize = true;
            this.chkRelay1.Location = new System.Drawing.Point(3, 5);
            this.chkRelay1.Name = "chkRelay1";
            this.chkRelay1.Size = new System.Drawing.Size(58, 17);
            this.chkRelay1.TabIndex = 1;
            this.chkRelay1.Text = "Floor 1";
            this.chkRelay1.UseVisualStyleBackColor = true;
            // 
            // chkRelay2
            // 
            this.chkRelay2.AutoSize = true;
            this.chkRelay2.Location = new System.Drawing.Point(3, 22);
            this.chkRelay2.Name = "chkRelay2";
            this.chkRelay2.Size = new System.Drawing.Size(58, 17);
            this.chkRelay2.TabIndex = 2;
            this.chkRelay2.Text = "Floor 2";
            this.chkRelay2.UseVisualStyleBackColor = true;
            // 
            // chkRelay3
            // 
            this.chkRelay3.AutoSize = true;
            this.chkRelay3.Location = new System.Drawing.Point(3, 39);
            this.chkRelay3.Name = "chkRelay3";
            this.chkRelay3.Size = new System.Drawing.Size(58, 17);
            this.chkRelay3.TabIndex = 3;
            this.chkRelay3.Text = "Floor 3";
            this.chkRelay3.UseVisualStyleBackColor = true;
            // 
            // chkRelay4
            // 
            this.chkRelay4.AutoSize = true;
            this.chkRelay4.Location = new System.Drawing.Point(3, 56);
            this.chkRelay4.Name = "chkRelay4";
            this.chkRelay4.Size = new System.Drawing.Size(58, 17);
            this.chkRelay4.TabIndex = 4;
            this.chkRelay4.Text = "Floor 4";
            this.chkRelay4.UseVisualStyleBackColor = true;
            // 
            // chkRelay5
            // 
            this.chkRelay5.AutoSize = true;
            this.chkRelay5.Location = new System.Drawing.Point(77, 5);
            this.chkRelay5.Name = "chkRelay5";
            this.chkRelay5.Size = new System.Drawing.Size(58, 17);
            this.chkRelay5.TabIndex = 5;
            this.chkRelay5.Text = "Floor 5";
            this.chkRelay5.UseVisualStyleBackColor = true;
            // 
            // chkRelay6
            // 
            this.chkRelay6.AutoSize = true;
            this.chkRelay6.Location = new System.Drawing.Point(77, 22);
            this.chkRelay6.Name = "chkRelay6";
            this.chkRelay6.Size = new System.Drawing.Size(58, 17);
            this.chkRelay6.TabIndex = 6;
            this.chkRelay6.Text = "Floor 6";
            this.chkRelay6.UseVisualStyleBackColor = true;
            // 
            // chkRelay7
            // 
            this.chkRelay7.AutoSize = true;
            this.chkRelay7.Location = new System.Drawing.Point(77, 39);
            this.chkRelay7.Name = "chkRelay7";
            this.chkRelay7.Size = new System.Drawing.Size(58, 17);
            this.chkRelay7.TabIndex = 7;
            this.chkRelay7.Text = "Floor 7";
            this.chkRelay7.UseVisualStyleBackColor = true;
            // 
            // chkRelay8
            // 
            this.chkRelay8.AutoSize = true;
            this.chkRelay8.Location = new System.Drawing.Point(77, 56);
            this.chkRelay8.Name = "chkRelay8";
            this.chkRelay8.Size = new System.Drawing.Size(58, 17);
            this.chkRelay8.TabIndex = 8;
            this.chkRelay8.Text = "Floor 8";
            this.chkRelay8.UseVisualStyleBackColor = true;
            // 
            // chkRelay9
            // 
            this.chkRelay9.AutoSize = true;
            this.chkRelay9.Location = new System.Drawing.Point(151, 5);
            this.chkRelay9.Name = "chkRelay9";
            this.chkRelay9.Size = new System.Drawing.Size(58, 17);
            this.chkRelay9.TabIndex = 9;
            this.chkRelay9.Text = "Floor 9";
            this.chkRelay9.UseVisualStyleBackColor = true;
            // 
            // chkRelay10
            // 
            this.chkRelay10.AutoSize = true;
            this.chkRelay10.Location = new System.Drawing.Point(151, 22);
            this.chkRelay10.Name = "chkRelay10";
            this.chkRelay10.Size = new System.Drawing.Size(64, 17);
            this.chkRelay10.TabIndex = 10;
            this.chkRelay10.Text = "Floor 10";
            this.chkRelay10.UseVisualStyleBackColor = true;
            // 
            // chkRelay11
            // 
            this.chkRelay11.AutoSize = true;
            this.chkRelay11.Location = new System.Drawing.Point(151, 39);
            this.chkRelay11.Name = "chkRelay11";
            this.chkRelay11.Size = new System.Drawing.Size(64, 17);
            this.chkRelay11.TabIndex = 11;
            this.chkRelay11.Text = "Floor 11";
            this.chkRelay11.UseVisualStyleBackColor = true;
            // 
            // chkRelay12
            // 
            this.chkRelay12.AutoSize = true;
            this.chkRelay12.Location = new System.Drawing.Point(151, 56);
            this.chkRelay12.Name = "chkRelay12";
            this.chkRelay12.Size = new System.Drawing.Size(64, 17);
            this.chkRelay12.TabIndex = 12;
            this.chkRelay12.Text = "Floor 12";
            this.chkRelay12.UseVisualStyleBackColor = true;
            // 
            // chkRelay13
            // 
            this.chkRelay13.AutoSize = true;
            this.chkRelay13.Location = new System.Drawing.Point(225, 5);
            this.chkRelay13.Name = "chkRelay13";
            this.chkRelay13.Size = new System.Drawing.Size(64, 17);
            this.chkRelay13.TabIndex = 13;
            this.chkRelay13.Text = "Floor 13";
            this.chkRelay13.UseVisualStyleBackColor = true;
            // 
            // chkRelay14
            // 
            this.chkRelay14.AutoSize = true;
            this.chkRelay14.Location = new System.Drawing.Point(225, 22);
            this.chkRelay14.Name = "chkRelay14";
            this.chkRelay14.Size = new System.Drawing.Size(64, 17);
            this.chkRelay14.TabIndex = 14;
            this.chkRelay14.Text = "Floor 14";
            this.chkRelay14.UseVisualStyleBackColor = true;
            // 
            // chkRelay15
            // 
            this.chkRelay15.AutoSize = true;
            this.chkRelay15.Location = new System.Drawing.Point(225, 39);
            this.chkRelay15.Name = "chkRelay15";
            this.chkRelay15.Size = new System.Drawing.Size(64, 17);
            this.chkRelay15.TabIndex = 15;
            this.chkRelay15.Text = "Floor 15";
            this.chkRelay15.UseVisualStyleBackColor = true;
            // 
            // chkRelay16
            // 
            this.chkRelay16.AutoSize = true;
            this.chkRelay16.Location = new System.Drawing.Point(225, 56);
            this.chkRelay16.Name = "chkRelay16";
            this.chkRelay16.Size = new System.Drawing.Size(64, 17);
            this.chkRelay16.TabIndex = 16;
            this.chkRelay16.Text = "Floor 16";
            this.chkRelay16.UseVisualStyleBackColor = true;
            // 
            // ModifyFloors
            // 
            this.AcceptButton = this.btnSetFloors;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(325, 180);
            this.Controls.Add(this.panel6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyFloors";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modify Floors";
            this.Load += new System.EventHandler(this.ModifyFloors_Load);
            this.panel6.ResumeLayout(false);
            this.pnlRelay2.ResumeLayout(false);
            this.pnlRelay2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlRelay.ResumeLayout(false);
            this.pnlRelay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private Panel panel6;
        private Panel panel4;
        private RadioButton rdbLower;
        private RadioButton rdbUpper;
        private Panel panel1;
        private Button btnClearAll;
        private Button btnSelectAll;
        private Panel pnlRelay2;
        private CheckBox chkRelay17;
        private CheckBox chkRelay18;
        private CheckBox chkRelay19;
        private CheckBox chkRelay20;
        private CheckBox chkRelay21;
        private CheckBox chkRelay22;
        private CheckBox chkRelay23;
        private CheckBox chkRelay24;
        private CheckBox chkRelay25;
        private CheckBox chkRelay26;
        private CheckBox chkRelay27;
        private CheckBox chkRelay28;
        private CheckBox chkRelay29;
        private CheckBox chkRelay30;
        private CheckBox chkRelay31;
        private CheckBox chkRelay32;
        private Panel pnlRelay;
        private CheckBox chkRelay1;
        private CheckBox chkRelay2;
        private CheckBox chkRelay3;
        private CheckBox chkRelay4;
        private CheckBox chkRelay5;
        private CheckBox chkRelay6;
        private CheckBox chkRelay7;
        private CheckBox chkRelay8;
        private CheckBox chkRelay9;
        private CheckBox chkRelay10;
        private CheckBox chkRelay11;
        private CheckBox chkRelay12;
        private CheckBox chkRelay13;
        private CheckBox chkRelay14;
        private CheckBox chkRelay15;
        private CheckBox chkRelay16;
        private Button btnSetFloors;
        private Button btnCancel;
        private Label label2;

        /// <summary>
        /// sets the current checkboxes
        /// </summary>
        private CheckBox[] relayBoxes;
        /// <summary>
        /// Holds copies of the 16-entry mapping for each board. RTFMappingTwo stays null when the
        /// file has one board, and the constructor and UpdateCheckboxes both treat that null as "no
        /// second board".
        /// </summary>
        private string[] RTFMappingOne;
        private string[] RTFMappingTwo;
        /// <summary>
        /// These back the two public properties and stay null until OK is pressed. relayAccessUpper
        /// is only written when the second board is enabled.
        /// </summary>
        private string relayAccess;
        private string relayAccessUpper;

        /// <summary>
        /// Passes the EFile.RTFMapping to the dialog to be added
        /// and inits all the relay data
        /// </summary>
        public ModifyFloors(ElevatorFile EFile, int NumOfBoards, int RowIndex)
        {
            //sets the form font to messagebox font
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;

            // This must run before relayBoxes is built, because until then every chkRelay field is
            // null and the array would hold nulls.
            InitializeComponent();

            //Group together all the checkboxes, binds easier
            relayBoxes = new CheckBox[] { chkRelay1, chkRelay2, chkRelay3, chkRelay4, chkRelay5, chkRelay6, chkRelay7, chkRelay8, chkRelay9, chkRelay10, chkRelay11, chkRelay12, chkRelay13, chkRelay14, chkRelay15, chkRelay16, chkRelay17, chkRelay18, chkRelay19, chkRelay20, chkRelay21, chkRelay22, chkRelay23, chkRelay24, chkRelay25, chkRelay26, chkRelay27, chkRelay28, chkRelay29, chkRelay30, chkRelay31, chkRelay32 };

            //setup the relay boxes
            RTFMappingOne = new string[16];
            // CopyTo throws if EFile.RTFMapping has more than 16 entries. Fewer entries leave the
            // trailing slots null.
            EFile.RTFMapping.CopyTo(RTFMappingOne, 0);

            //only copy if data exists
            if (NumOfBoards != 1)
            {
                // Any board count other than 1, including 0, loads a second mapping. Offset 16
                // below then maps it onto chkRelay17 to chkRelay32, which are relayBoxes[16] to
                // relayBoxes[31].
                RTFMappingTwo = new string[16];
                EFile.RTFMappingTwo.CopyTo(RTFMappingTwo, 0);
            }

            //disable if this file doesnt have two boards
            if (RTFMappingTwo == null)
                rdbUpper.Enabled = false;
            else
            {
                //enabled and setup second board
                rdbUpper.Enabled = true;

                //second board filled in
                RelayMapper.SetRelayNames(relayBoxes, 16, RTFMappingTwo, "Floor ");
            }

            //first board
            RelayMapper.SetRelayNames(relayBoxes, 0, RTFMappingOne, "Floor ");

            //check the floors from the RelayString
            if (EFile.Cards[RowIndex].TotalFloorAccess != null)
                UpdateCheckboxes(EFile.Cards[RowIndex].TotalFloorAccess);
        }

        /// <summary>
        /// the floor access for this key,
        /// Takes a string of S (selected) and N (not selected)
        /// </summary>
        public string RelayAccess
        {
            get { return relayAccess; }
            set { relayAccess = value; }
        }

        /// <summary>
        /// If the code has access to the second set of relays this
        /// property will have access to that.
        /// Takes a string of S (selected) and N (not selected)
        /// </summary>
        public string RelayAccessUpper
        {
            get { return relayAccessUpper; }
            set { relayAccessUpper = value; }
        }

        #region Event Handlers
        private void ModifyFloors_Load(object sender, EventArgs e)
        {
            // pnlRelay and pnlRelay2 sit at the same location and size, so these bindings let each
            // radio button reveal its own panel. Both radio buttons share panel4, so checking
            // rdbLower unchecks rdbUpper and hides pnlRelay2.
            pnlRelay.DataBindings.Add("Visible", rdbLower, "Checked");
            pnlRelay2.DataBindings.Add("Visible", rdbUpper, "Checked");

            rdbLower.Checked = true;
        }

        #region Button Event Handlers
        /// <summary>
        /// select the current box
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // The visible panel decides which half is changed. With pnlRelay2 showing, offset 16
            // and count 16 cover relayBoxes[16] to relayBoxes[31]; otherwise they cover
            // relayBoxes[0] to relayBoxes[15].
            if (pnlRelay2.Visible)
                RelayMapper.CheckAllBoxes(relayBoxes, 16, 16, true);
            else
                RelayMapper.CheckAllBoxes(relayBoxes, 0, 16, true);
        }
        /// <summary>
        /// clear the current box
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            if (pnlRelay2.Visible)
                RelayMapper.CheckAllBoxes(relayBoxes, 16, 16, false);
            else
                RelayMapper.CheckAllBoxes(relayBoxes, 0, 16, false);
        }
        #endregion

        /// <summary>
        /// When a different key is chosen update the checkboxes.
        /// Takes a string of S (selected) and N (not selected)
        /// </summary>
        private void UpdateCheckboxes(string RelayString)
        {
            // All boxes are cleared first, so floors left checked from an earlier string do not
            // stay checked.
            RelayMapper.CheckAllBoxes(relayBoxes, 0, relayBoxes.Length, false);

            // The joined map has 16 entries for one board and 32 for two. Position i in the map
            // lines up with relayBoxes[i], so second-board entries start at index 16.
            List<string> relayMap = new List<string>(RTFMappingOne);

            if (RTFMappingTwo != null)
                relayMap.AddRange(RTFMappingTwo);

            RelayMapper.CheckSelectedBoxes(relayBoxes, relayMap.ToArray(), RelayString);
        }

        /// <summary>
        /// The lower 16 boxes are always read. The upper 16 are read only when rdbUpper is enabled;
        /// otherwise RelayAccessUpper keeps whatever value it already held, null unless the caller
        /// set it.
        /// </summary>
        private void btnSetFloors_Click(object sender, EventArgs e)
        {
            //Go through the relay boxes and get the current state
            //then send it to change the fields
            RelayAccess = RelayMapper.GetSelectedString(relayBoxes, 0, 16);

            //second box enabled and has floors
            if (rdbUpper.Enabled)
                RelayAccessUpper = RelayMapper.GetSelectedString(relayBoxes, 16, 16);

            //dialog ok
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancelling leaves RelayAccess and RelayAccessUpper as they were before the dialog was
        /// shown.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //cancel this dialog
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
