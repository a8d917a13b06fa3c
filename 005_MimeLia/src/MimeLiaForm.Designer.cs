namespace MimeLia
{
    public partial class MimeLiaForm : System.Windows.Forms.Form
    {
        private void InitializeComponentPart6()
        {
            this.aUS10CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS10CompTxt.Location = new System.Drawing.Point(398, 139);
            this.aUS10CompTxt.Name = "aUS10CompTxt";
            this.aUS10CompTxt.ReadOnly = true;
            this.aUS10CompTxt.Size = new System.Drawing.Size(142, 15);
            this.aUS10CompTxt.TabIndex = 31;
            this.aUS10CompTxt.TabStop = false;
            this.aUS10CompTxt.Tag = "10";
            this.aUS10CompTxt.Text = "0.000";
            this.aUS10CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aAudio20ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aAudio20ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aAudio20ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAudio20ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aAudio20ValueTxt.Location = new System.Drawing.Point(547, 119);
            this.aAudio20ValueTxt.Name = "aAudio20ValueTxt";
            this.aAudio20ValueTxt.ReadOnly = true;
            this.aAudio20ValueTxt.Size = new System.Drawing.Size(154, 15);
            this.aAudio20ValueTxt.TabIndex = 28;
            this.aAudio20ValueTxt.TabStop = false;
            this.aAudio20ValueTxt.Text = "0.00";
            this.aAudio20ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aUS10ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS10ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS10ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS10ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS10ValueTxt.Location = new System.Drawing.Point(205, 139);
            this.aUS10ValueTxt.Name = "aUS10ValueTxt";
            this.aUS10ValueTxt.ReadOnly = true;
            this.aUS10ValueTxt.Size = new System.Drawing.Size(186, 15);
            this.aUS10ValueTxt.TabIndex = 30;
            this.aUS10ValueTxt.TabStop = false;
            this.aUS10ValueTxt.Tag = "10";
            this.aUS10ValueTxt.Text = "0.00";
            this.aUS10ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aAudio40CompTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aAudio40CompTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aAudio40CompTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAudio40CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aAudio40CompTxt.Location = new System.Drawing.Point(708, 79);
            this.aAudio40CompTxt.Name = "aAudio40CompTxt";
            this.aAudio40CompTxt.ReadOnly = true;
            this.aAudio40CompTxt.Size = new System.Drawing.Size(175, 15);
            this.aAudio40CompTxt.TabIndex = 21;
            this.aAudio40CompTxt.TabStop = false;
            this.aAudio40CompTxt.Text = "0.000";
            this.aAudio40CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label25.AutoSize = true;
            this.label25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label25.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label25.Location = new System.Drawing.Point(77, 99);
            this.label25.Margin = new System.Windows.Forms.Padding(3);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(121, 13);
            this.label25.TabIndex = 66;
            this.label25.Tag = "30";
            this.label25.Text = "70";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.aAudio50CompTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aAudio50CompTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aAudio50CompTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAudio50CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aAudio50CompTxt.Location = new System.Drawing.Point(708, 59);
            this.aAudio50CompTxt.Name = "aAudio50CompTxt";
            this.aAudio50CompTxt.ReadOnly = true;
            this.aAudio50CompTxt.Size = new System.Drawing.Size(175, 15);
            this.aAudio50CompTxt.TabIndex = 17;
            this.aAudio50CompTxt.TabStop = false;
            this.aAudio50CompTxt.Text = "0.000";
            this.aAudio50CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aUS20CompTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS20CompTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS20CompTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS20CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS20CompTxt.Location = new System.Drawing.Point(398, 119);
            this.aUS20CompTxt.Name = "aUS20CompTxt";
            this.aUS20CompTxt.ReadOnly = true;
            this.aUS20CompTxt.Size = new System.Drawing.Size(142, 15);
            this.aUS20CompTxt.TabIndex = 27;
            this.aUS20CompTxt.TabStop = false;
            this.aUS20CompTxt.Tag = "20";
            this.aUS20CompTxt.Text = "0.000";
            this.aUS20CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aUS20ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS20ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS20ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS20ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS20ValueTxt.Location = new System.Drawing.Point(205, 119);
            this.aUS20ValueTxt.Name = "aUS20ValueTxt";
            this.aUS20ValueTxt.ReadOnly = true;
            this.aUS20ValueTxt.Size = new System.Drawing.Size(186, 15);
            this.aUS20ValueTxt.TabIndex = 26;
            this.aUS20ValueTxt.TabStop = false;
            this.aUS20ValueTxt.Tag = "20";
            this.aUS20ValueTxt.Text = "0.00";
            this.aUS20ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label26.AutoSize = true;
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label26.Location = new System.Drawing.Point(77, 79);
            this.label26.Margin = new System.Windows.Forms.Padding(3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(121, 13);
            this.label26.TabIndex = 65;
            this.label26.Tag = "40";
            this.label26.Text = "60";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.aAudio60CompTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aAudio60CompTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aAudio60CompTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAudio60CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aAudio60CompTxt.Location = new System.Drawing.Point(708, 39);
            this.aAudio60CompTxt.Name = "aAudio60CompTxt";
            this.aAudio60CompTxt.ReadOnly = true;
            this.aAudio60CompTxt.Size = new System.Drawing.Size(175, 15);
            this.aAudio60CompTxt.TabIndex = 11;
            this.aAudio60CompTxt.TabStop = false;
            this.aAudio60CompTxt.Text = "0.000";
            this.aAudio60CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aAudio40ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aAudio40ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aAudio40ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAudio40ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aAudio40ValueTxt.Location = new System.Drawing.Point(547, 79);
            this.aAudio40ValueTxt.Name = "aAudio40ValueTxt";
            this.aAudio40ValueTxt.ReadOnly = true;
            this.aAudio40ValueTxt.Size = new System.Drawing.Size(154, 15);
            this.aAudio40ValueTxt.TabIndex = 20;
            this.aAudio40ValueTxt.TabStop = false;
            this.aAudio40ValueTxt.Text = "0.00";
            this.aAudio40ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aUS30CompTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS30CompTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS30CompTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS30CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS30CompTxt.Location = new System.Drawing.Point(398, 99);
            this.aUS30CompTxt.Name = "aUS30CompTxt";
            this.aUS30CompTxt.ReadOnly = true;
            this.aUS30CompTxt.Size = new System.Drawing.Size(142, 15);
            this.aUS30CompTxt.TabIndex = 23;
            this.aUS30CompTxt.TabStop = false;
            this.aUS30CompTxt.Tag = "30";
            this.aUS30CompTxt.Text = "0.000";
            this.aUS30CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aUS30ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS30ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS30ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS30ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS30ValueTxt.Location = new System.Drawing.Point(205, 99);
            this.aUS30ValueTxt.Name = "aUS30ValueTxt";
            this.aUS30ValueTxt.ReadOnly = true;
            this.aUS30ValueTxt.Size = new System.Drawing.Size(186, 15);
            this.aUS30ValueTxt.TabIndex = 22;
            this.aUS30ValueTxt.TabStop = false;
            this.aUS30ValueTxt.Tag = "30";
            this.aUS30ValueTxt.Text = "0.00";
            this.aUS30ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label27.AutoSize = true;
            this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label27.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label27.Location = new System.Drawing.Point(77, 59);
            this.label27.Margin = new System.Windows.Forms.Padding(3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(121, 13);
            this.label27.TabIndex = 64;
            this.label27.Tag = "50";
            this.label27.Text = "50";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.aAudio50ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aAudio50ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aAudio50ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAudio50ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aAudio50ValueTxt.Location = new System.Drawing.Point(547, 59);
            this.aAudio50ValueTxt.Name = "aAudio50ValueTxt";
            this.aAudio50ValueTxt.ReadOnly = true;
            this.aAudio50ValueTxt.Size = new System.Drawing.Size(154, 15);
            this.aAudio50ValueTxt.TabIndex = 16;
            this.aAudio50ValueTxt.TabStop = false;
            this.aAudio50ValueTxt.Text = "0.00";
            this.aAudio50ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label28.AutoSize = true;
            this.label28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label28.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label28.Location = new System.Drawing.Point(77, 39);
            this.label28.Margin = new System.Windows.Forms.Padding(3);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(121, 13);
            this.label28.TabIndex = 63;
            this.label28.Tag = "60";
            this.label28.Text = "40";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.aUS40CompTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS40CompTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS40CompTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS40CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS40CompTxt.Location = new System.Drawing.Point(398, 79);
            this.aUS40CompTxt.Name = "aUS40CompTxt";
            this.aUS40CompTxt.ReadOnly = true;
            this.aUS40CompTxt.Size = new System.Drawing.Size(142, 15);
            this.aUS40CompTxt.TabIndex = 19;
            this.aUS40CompTxt.TabStop = false;
            this.aUS40CompTxt.Tag = "40";
            this.aUS40CompTxt.Text = "0.000";
            this.aUS40CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label29.AutoSize = true;
            this.label29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label29.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label29.Location = new System.Drawing.Point(4, 39);
            this.label29.Margin = new System.Windows.Forms.Padding(3);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(66, 13);
            this.label29.TabIndex = 0;
            this.label29.Tag = "60";
            this.label29.Text = "60";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.aAudio60ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aAudio60ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aAudio60ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAudio60ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aAudio60ValueTxt.Location = new System.Drawing.Point(547, 39);
            this.aAudio60ValueTxt.Name = "aAudio60ValueTxt";
            this.aAudio60ValueTxt.ReadOnly = true;
            this.aAudio60ValueTxt.Size = new System.Drawing.Size(154, 15);
            this.aAudio60ValueTxt.TabIndex = 10;
            this.aAudio60ValueTxt.TabStop = false;
            this.aAudio60ValueTxt.Text = "0.00";
            this.aAudio60ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aUS50ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS50ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS50ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS50ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS50ValueTxt.Location = new System.Drawing.Point(205, 59);
            this.aUS50ValueTxt.Name = "aUS50ValueTxt";
            this.aUS50ValueTxt.ReadOnly = true;
            this.aUS50ValueTxt.Size = new System.Drawing.Size(186, 15);
            this.aUS50ValueTxt.TabIndex = 14;
            this.aUS50ValueTxt.TabStop = false;
            this.aUS50ValueTxt.Tag = "50";
            this.aUS50ValueTxt.Text = "0.00";
            this.aUS50ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aUS40ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS40ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS40ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS40ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS40ValueTxt.Location = new System.Drawing.Point(205, 79);
            this.aUS40ValueTxt.Name = "aUS40ValueTxt";
            this.aUS40ValueTxt.ReadOnly = true;
            this.aUS40ValueTxt.Size = new System.Drawing.Size(186, 15);
            this.aUS40ValueTxt.TabIndex = 18;
            this.aUS40ValueTxt.TabStop = false;
            this.aUS40ValueTxt.Tag = "40";
            this.aUS40ValueTxt.Text = "0.00";
            this.aUS40ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label30.AutoSize = true;
            this.label30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label30.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label30.Location = new System.Drawing.Point(4, 59);
            this.label30.Margin = new System.Windows.Forms.Padding(3);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 13);
            this.label30.TabIndex = 1;
            this.label30.Tag = "50";
            this.label30.Text = "50";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.aUS60ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS60ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS60ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS60ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS60ValueTxt.Location = new System.Drawing.Point(205, 39);
            this.aUS60ValueTxt.Name = "aUS60ValueTxt";
            this.aUS60ValueTxt.ReadOnly = true;
            this.aUS60ValueTxt.Size = new System.Drawing.Size(186, 15);
            this.aUS60ValueTxt.TabIndex = 8;
            this.aUS60ValueTxt.TabStop = false;
            this.aUS60ValueTxt.Tag = "60";
            this.aUS60ValueTxt.Text = "0.00";
            this.aUS60ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label31.AutoSize = true;
            this.label31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label31.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label31.Location = new System.Drawing.Point(4, 79);
            this.label31.Margin = new System.Windows.Forms.Padding(3);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(66, 13);
            this.label31.TabIndex = 2;
            this.label31.Tag = "40";
            this.label31.Text = "40";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label32.AutoSize = true;
            this.label32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label32.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label32.Location = new System.Drawing.Point(4, 99);
            this.label32.Margin = new System.Windows.Forms.Padding(3);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(66, 13);
            this.label32.TabIndex = 3;
            this.label32.Tag = "30";
            this.label32.Text = "30";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.aUS50CompTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS50CompTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS50CompTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS50CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS50CompTxt.Location = new System.Drawing.Point(398, 59);
            this.aUS50CompTxt.Name = "aUS50CompTxt";
            this.aUS50CompTxt.ReadOnly = true;
            this.aUS50CompTxt.Size = new System.Drawing.Size(142, 15);
            this.aUS50CompTxt.TabIndex = 15;
            this.aUS50CompTxt.TabStop = false;
            this.aUS50CompTxt.Tag = "50";
            this.aUS50CompTxt.Text = "0.000";
            this.aUS50CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label33.AutoSize = true;
            this.label33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label33.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label33.Location = new System.Drawing.Point(4, 119);
            this.label33.Margin = new System.Windows.Forms.Padding(3);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(66, 13);
            this.label33.TabIndex = 4;
            this.label33.Tag = "20";
            this.label33.Text = "20";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label34.AutoSize = true;
            this.label34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label34.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label34.Location = new System.Drawing.Point(4, 139);
            this.label34.Margin = new System.Windows.Forms.Padding(3);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(66, 13);
            this.label34.TabIndex = 5;
            this.label34.Tag = "10";
            this.label34.Text = "10";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label38.AutoSize = true;
            this.label38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label38.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label38.Location = new System.Drawing.Point(4, 159);
            this.label38.Margin = new System.Windows.Forms.Padding(3);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(66, 14);
            this.label38.TabIndex = 6;
            this.label38.Tag = "0";
            this.label38.Text = "00";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.aUS60CompTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aUS60CompTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aUS60CompTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aUS60CompTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aUS60CompTxt.Location = new System.Drawing.Point(398, 39);
            this.aUS60CompTxt.Name = "aUS60CompTxt";
            this.aUS60CompTxt.ReadOnly = true;
            this.aUS60CompTxt.Size = new System.Drawing.Size(142, 15);
            this.aUS60CompTxt.TabIndex = 9;
            this.aUS60CompTxt.TabStop = false;
            this.aUS60CompTxt.Tag = "60";
            this.aUS60CompTxt.Text = "0.000";
            this.aUS60CompTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.aAudio30ValueTxt.BackColor = System.Drawing.SystemColors.Control;
            this.aAudio30ValueTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aAudio30ValueTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAudio30ValueTxt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aAudio30ValueTxt.Location = new System.Drawing.Point(547, 99);
            this.aAudio30ValueTxt.Name = "aAudio30ValueTxt";
            this.aAudio30ValueTxt.ReadOnly = true;
            this.aAudio30ValueTxt.Size = new System.Drawing.Size(154, 15);
            this.aAudio30ValueTxt.TabIndex = 24;
            this.aAudio30ValueTxt.TabStop = false;
            this.aAudio30ValueTxt.Text = "0.00";
            this.aAudio30ValueTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // CalibBtn
            this.CalibBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.CalibBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.CalibBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CalibBtn.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.CalibBtn.ForeColor = System.Drawing.Color.White;
            this.CalibBtn.Location = new System.Drawing.Point(683, 249);
            this.CalibBtn.Margin = new System.Windows.Forms.Padding(1);
            this.CalibBtn.Name = "CalibBtn";
            this.CalibBtn.Size = new System.Drawing.Size(218, 33);
            this.CalibBtn.TabIndex = 431;
            this.CalibBtn.Text = "Start Calibration";
            this.CalibBtn.UseCompatibleTextRendering = true;
            this.CalibBtn.UseVisualStyleBackColor = false;
            this.CalibBtn.Click += new System.EventHandler(this.CalibBtn_Click);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(16, 239);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(885, 1);
            this.panel1.TabIndex = 430;
            // 
            // ultraTabPageActions
            // 
            this.ultraTabPageActions.Controls.Add(this.tableLayoutPanelActions);
            this.ultraTabPageActions.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageActions.Name = "ultraTabPageActions";
            this.ultraTabPageActions.Size = new System.Drawing.Size(1358, 533);
            // 
            // tableLayoutPanelActions
            // 
            this.tableLayoutPanelActions.AutoScroll = true;
            this.tableLayoutPanelActions.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelActions.ColumnCount = 1;
            this.tableLayoutPanelActions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelActions.Controls.Add(this.gbAdvancedAndUpdate, 0, 0);
            this.tableLayoutPanelActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelActions.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tableLayoutPanelActions.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelActions.Name = "tableLayoutPanelActions";
            this.tableLayoutPanelActions.Padding = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanelActions.RowCount = 2;
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelActions.Size = new System.Drawing.Size(1358, 533);
            this.tableLayoutPanelActions.TabIndex = 5;
            // 
            // gbAdvancedAndUpdate
            // 
            this.gbAdvancedAndUpdate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbAdvancedAndUpdate.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rectangular2;
            {
                var appearance = new Infragistics.Win.Appearance();
                appearance.BorderColor = System.Drawing.Color.Transparent;
                this.gbAdvancedAndUpdate.ContentAreaAppearance = appearance;
            }
            this.gbAdvancedAndUpdate.Controls.Add(this.gbAdvanced);
            this.gbAdvancedAndUpdate.Controls.Add(this.gbUpdate);
            this.gbAdvancedAndUpdate.Location = new System.Drawing.Point(221, 7);
            this.gbAdvancedAndUpdate.Name = "gbAdvancedAndUpdate";
            this.gbAdvancedAndUpdate.Size = new System.Drawing.Size(916, 90);
            this.gbAdvancedAndUpdate.TabIndex = 5;
            // 
            // gbAdvanced
            // 
            this.gbAdvanced.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            {
                var appearance = new Infragistics.Win.Appearance();
                appearance.BackColor = System.Drawing.SystemColors.Control;
                this.gbAdvanced.ContentAreaAppearance = appearance;
            }
            this.gbAdvanced.Controls.Add(this.Test1Btn);
            this.gbAdvanced.Controls.Add(this.RebootBtn);
            this.gbAdvanced.Controls.Add(this.UncalibrateBtn);
            this.gbAdvanced.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbAdvanced.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.gbAdvanced.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
            this.gbAdvanced.Location = new System.Drawing.Point(607, 0);
            this.gbAdvanced.Name = "gbAdvanced";
            this.gbAdvanced.Size = new System.Drawing.Size(309, 90);
            this.gbAdvanced.TabIndex = 7;
            this.gbAdvanced.Text = "Advanced";
            // 
            // Test1Btn
            // 
            this.Test1Btn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.Test1Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Test1Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Test1Btn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Test1Btn.ForeColor = System.Drawing.Color.White;
            this.Test1Btn.Location = new System.Drawing.Point(315, 41);
            this.Test1Btn.Margin = new System.Windows.Forms.Padding(5);
            this.Test1Btn.MaximumSize = new System.Drawing.Size(188, 35);
            this.Test1Btn.Name = "Test1Btn";
            this.Test1Btn.Size = new System.Drawing.Size(125, 33);
            this.Test1Btn.TabIndex = 233;
            this.Test1Btn.Text = "Test Anything";
            this.Test1Btn.UseVisualStyleBackColor = false;
            this.Test1Btn.Click += new System.EventHandler(this.Test1Btn_Click);
            // 
            // RebootBtn
            // 
            this.RebootBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.RebootBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.RebootBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RebootBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RebootBtn.ForeColor = System.Drawing.Color.White;
            this.RebootBtn.Location = new System.Drawing.Point(165, 41);
            this.RebootBtn.Margin = new System.Windows.Forms.Padding(5);
            this.RebootBtn.MaximumSize = new System.Drawing.Size(188, 35);
            this.RebootBtn.Name = "RebootBtn";
            this.RebootBtn.Size = new System.Drawing.Size(125, 33);
            this.RebootBtn.TabIndex = 232;
            this.RebootBtn.Text = "Reboot 340";
            this.RebootBtn.UseVisualStyleBackColor = false;
            this.RebootBtn.Click += new System.EventHandler(this.RebootBtn_Click);
            // 
            // UncalibrateBtn
            // 
            this.UncalibrateBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.UncalibrateBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.UncalibrateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UncalibrateBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UncalibrateBtn.ForeColor = System.Drawing.Color.White;
            this.UncalibrateBtn.Location = new System.Drawing.Point(15, 41);
            this.UncalibrateBtn.Margin = new System.Windows.Forms.Padding(5);
            this.UncalibrateBtn.MaximumSize = new System.Drawing.Size(188, 35);
            this.UncalibrateBtn.Name = "UncalibrateBtn";
            this.UncalibrateBtn.Size = new System.Drawing.Size(125, 33);
            this.UncalibrateBtn.TabIndex = 231;
            this.UncalibrateBtn.Text = "Uncalibrate 340";
            this.UncalibrateBtn.UseVisualStyleBackColor = false;
            this.UncalibrateBtn.Click += new System.EventHandler(this.UncalibrateBtn_Click);
            // 
            // gbUpdate
            // 
            this.gbUpdate.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            {
                var appearance = new Infragistics.Win.Appearance();
                appearance.BackColor = System.Drawing.SystemColors.Control;
                this.gbUpdate.ContentAreaAppearance = appearance;
            }
            this.gbUpdate.Controls.Add(this.StatusLabel);
            this.gbUpdate.Controls.Add(this.ForceUpdateCb);
            this.gbUpdate.Controls.Add(this.UpdateBtn);
            this.gbUpdate.Controls.Add(this.BluetoothModuleBtn);
            this.gbUpdate.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbUpdate.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.gbUpdate.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
            this.gbUpdate.Location = new System.Drawing.Point(0, 0);
            this.gbUpdate.Name = "gbUpdate";
            this.gbUpdate.Size = new System.Drawing.Size(601, 90);
            this.gbUpdate.TabIndex = 6;
            this.gbUpdate.Text = "Update";
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.StatusLabel.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.StatusLabel.Location = new System.Drawing.Point(148, 49);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 17);
            this.StatusLabel.TabIndex = 257;
            // 
            // ForceUpdateCb
            // 
            this.ForceUpdateCb.AutoSize = true;
            this.ForceUpdateCb.BackColor = System.Drawing.Color.Transparent;
            this.ForceUpdateCb.Enabled = false;
            this.ForceUpdateCb.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForceUpdateCb.Location = new System.Drawing.Point(18, 48);
            this.ForceUpdateCb.Margin = new System.Windows.Forms.Padding(1);
            this.ForceUpdateCb.Name = "ForceUpdateCb";
            this.ForceUpdateCb.Size = new System.Drawing.Size(144, 20);
            this.ForceUpdateCb.TabIndex = 256;
            this.ForceUpdateCb.Text = "Force update             ";
            this.ForceUpdateCb.UseVisualStyleBackColor = false;
            // 
            // UpdateBtn
            // 
            this.UpdateBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.UpdateBtn.Enabled = false;
            this.UpdateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UpdateBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateBtn.ForeColor = System.Drawing.Color.White;
            this.UpdateBtn.Location = new System.Drawing.Point(309, 41);
            this.UpdateBtn.Margin = new System.Windows.Forms.Padding(1);
            this.UpdateBtn.Name = "UpdateBtn";
            this.UpdateBtn.Size = new System.Drawing.Size(125, 33);
            this.UpdateBtn.TabIndex = 255;
            this.UpdateBtn.Text = "Firmware Update";
            this.UpdateBtn.UseVisualStyleBackColor = false;
            this.UpdateBtn.Click += new System.EventHandler(this.UpdateBtn_Click);
            // 
            // BluetoothModuleBtn
            // 
            this.BluetoothModuleBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.BluetoothModuleBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BluetoothModuleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BluetoothModuleBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BluetoothModuleBtn.ForeColor = System.Drawing.Color.White;
            this.BluetoothModuleBtn.Location = new System.Drawing.Point(459, 41);
            this.BluetoothModuleBtn.Margin = new System.Windows.Forms.Padding(1);
            this.BluetoothModuleBtn.Name = "BluetoothModuleBtn";
            this.BluetoothModuleBtn.Size = new System.Drawing.Size(125, 33);
            this.BluetoothModuleBtn.TabIndex = 254;
            this.BluetoothModuleBtn.Text = "Bluetooth module";
            this.BluetoothModuleBtn.UseCompatibleTextRendering = true;
            this.BluetoothModuleBtn.UseVisualStyleBackColor = false;
            this.BluetoothModuleBtn.Click += new System.EventHandler(this.BluetoothModuleBtn_Click);
            // 
            // ultraTabPageLog
            // 
            this.ultraTabPageLog.Controls.Add(this.logTextBox);
            this.ultraTabPageLog.Location = new System.Drawing.Point(1, 27);
            this.ultraTabPageLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabPageLog.Name = "ultraTabPageLog";
            this.ultraTabPageLog.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageLog.Size = new System.Drawing.Size(1358, 166);
            // 
            // logTextBox
            // 
            this.logTextBox.BackColor = System.Drawing.Color.White;
            this.logTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.logTextBox.Location = new System.Drawing.Point(5, 5);
            this.logTextBox.Margin = new System.Windows.Forms.Padding(6);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.Size = new System.Drawing.Size(1348, 156);
            this.logTextBox.TabIndex = 0;
            this.logTextBox.Text = "";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 57);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ultraTabControlCenter);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlLog);
            this.splitContainer1.Size = new System.Drawing.Size(1362, 770);
            this.splitContainer1.SplitterDistance = 570;
            this.splitContainer1.TabIndex = 0;
            // 
            // ultraTabControlCenter
            // 
            this.ultraTabControlCenter.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageConnection);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageEquipmentInfo);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageActions);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageCalibration);
            this.ultraTabControlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlCenter.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.ultraTabControlCenter.Location = new System.Drawing.Point(0, 7);
            this.ultraTabControlCenter.Name = "ultraTabControlCenter";
            this.ultraTabControlCenter.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlCenter.Size = new System.Drawing.Size(1362, 563);
            this.ultraTabControlCenter.TabIndex = 0;
            {
                var tab0 = new Infragistics.Win.UltraWinTabControl.UltraTab();
                tab0.Key = "Connection";
                tab0.TabPage = this.ultraTabPageConnection;
                tab0.Text = "Connection";
                var tab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
                tab1.Key = "Equipment Info";
                tab1.TabPage = this.ultraTabPageEquipmentInfo;
                tab1.Text = "Equipment Info";
                tab1.Visible = false;
                var tab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
                tab2.Key = "Calibration";
                tab2.TabPage = this.ultraTabPageCalibration;
                tab2.Text = "Calibration";
                tab2.Visible = false;
                var tab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
                tab3.Key = "Actions";
                tab3.TabPage = this.ultraTabPageActions;
                tab3.Text = "Actions";
                this.ultraTabControlCenter.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { tab0, tab1, tab2, tab3 });
            }
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1358, 533);
            // 
            // tabControlLog
            // 
            this.tabControlLog.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabControlLog.Controls.Add(this.ultraTabPageLog);
            this.tabControlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLog.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tabControlLog.Location = new System.Drawing.Point(0, 0);
            this.tabControlLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControlLog.Name = "tabControlLog";
            this.tabControlLog.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabControlLog.Size = new System.Drawing.Size(1362, 196);
            this.tabControlLog.TabIndex = 6;
            {
                var logTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
                logTab.TabPage = this.ultraTabPageLog;
                logTab.Text = "Log";
                this.tabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { logTab });
            }
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(1358, 166);
            // 
            // ultraPanelTop
            // 
            {
                var appearance = new Infragistics.Win.Appearance();
                appearance.BorderColor = System.Drawing.Color.Gainsboro;
                this.ultraPanelTop.Appearance = appearance;
            }
            this.ultraPanelTop.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraPanelTop.ClientArea.Controls.Add(this.flowLayoutPanelTop);
            this.ultraPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanelTop.Location = new System.Drawing.Point(0, 0);
            this.ultraPanelTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraPanelTop.Name = "ultraPanelTop";
            this.ultraPanelTop.Size = new System.Drawing.Size(1362, 57);
            this.ultraPanelTop.TabIndex = 2;
            // 
            // flowLayoutPanelTop
            // 
            this.flowLayoutPanelTop.AutoScroll = true;
            this.flowLayoutPanelTop.AutoScrollMinSize = new System.Drawing.Size(0, 30);
            this.flowLayoutPanelTop.AutoSize = true;
            this.flowLayoutPanelTop.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanelTop.Controls.Add(this.flowLayoutPanel4);
            this.flowLayoutPanelTop.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanelTop.Controls.Add(this.flowLayoutPanel1);
            this.flowLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelTop.Name = "flowLayoutPanelTop";
            this.flowLayoutPanelTop.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.flowLayoutPanelTop.Size = new System.Drawing.Size(1360, 55);
            this.flowLayoutPanelTop.TabIndex = 0;
            this.flowLayoutPanelTop.WrapContents = false;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.Controls.Add(this.lblTopPanelSinutest);
            this.flowLayoutPanel4.Controls.Add(this.combo_SerialPorts);
            this.flowLayoutPanel4.Controls.Add(this.SinuTestStatusConnectionLbl);
            this.flowLayoutPanel4.Controls.Add(this.pbTopPanelSinuTestStatus);
            this.flowLayoutPanel4.Controls.Add(this.lblSinuTestCalib);
            this.flowLayoutPanel4.Controls.Add(this.lblSinuTestCalibDate);
            this.flowLayoutPanel4.Controls.Add(this.SinuTestEqNrLblTop);
            this.flowLayoutPanel4.Controls.Add(this.SinuTestEqNrLbl);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(10, 10);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(606, 31);
            this.flowLayoutPanel4.TabIndex = 456;
            this.flowLayoutPanel4.WrapContents = false;
            // 
            // lblTopPanelSinutest
            // 
            this.lblTopPanelSinutest.AutoSize = true;
            this.lblTopPanelSinutest.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopPanelSinutest.Location = new System.Drawing.Point(3, 6);
            this.lblTopPanelSinutest.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblTopPanelSinutest.Name = "lblTopPanelSinutest";
            this.lblTopPanelSinutest.Size = new System.Drawing.Size(56, 17);
            this.lblTopPanelSinutest.TabIndex = 456;
            this.lblTopPanelSinutest.Text = "SinuTest";
            // 
            // combo_SerialPorts
            // 
            this.combo_SerialPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_SerialPorts.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.combo_SerialPorts.FormattingEnabled = true;
            this.combo_SerialPorts.Location = new System.Drawing.Point(62, 3);
            this.combo_SerialPorts.Name = "combo_SerialPorts";
            this.combo_SerialPorts.Size = new System.Drawing.Size(81, 25);
            this.combo_SerialPorts.TabIndex = 463;
            this.combo_SerialPorts.SelectionChangeCommitted += new System.EventHandler(this.combo_SerialPorts_SelectionChangeCommitted);
            // 
            // SinuTestStatusConnectionLbl
            // 
            this.SinuTestStatusConnectionLbl.AutoSize = true;
            this.SinuTestStatusConnectionLbl.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SinuTestStatusConnectionLbl.Location = new System.Drawing.Point(149, 6);
            this.SinuTestStatusConnectionLbl.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.SinuTestStatusConnectionLbl.Name = "SinuTestStatusConnectionLbl";
            this.SinuTestStatusConnectionLbl.Size = new System.Drawing.Size(105, 17);
            this.SinuTestStatusConnectionLbl.TabIndex = 438;
            this.SinuTestStatusConnectionLbl.Text = "not connected";
            // 
            // pbTopPanelSinuTestStatus
            // 
            this.pbTopPanelSinuTestStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbTopPanelSinuTestStatus.Image = global::MimeLia.Properties.Resources.status_unchecked;
            this.pbTopPanelSinuTestStatus.Location = new System.Drawing.Point(254, 7);
            this.pbTopPanelSinuTestStatus.Margin = new System.Windows.Forms.Padding(0, 7, 5, 0);
            this.pbTopPanelSinuTestStatus.Name = "pbTopPanelSinuTestStatus";
            this.pbTopPanelSinuTestStatus.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelSinuTestStatus.TabIndex = 434;
            this.pbTopPanelSinuTestStatus.TabStop = false;
            // 
            // lblSinuTestCalib
            // 
            this.lblSinuTestCalib.AutoSize = true;
            this.lblSinuTestCalib.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSinuTestCalib.ForeColor = System.Drawing.Color.Black;
            this.lblSinuTestCalib.Location = new System.Drawing.Point(281, 7);
            this.lblSinuTestCalib.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblSinuTestCalib.Name = "lblSinuTestCalib";
            this.lblSinuTestCalib.Size = new System.Drawing.Size(69, 17);
            this.lblSinuTestCalib.TabIndex = 454;
            this.lblSinuTestCalib.Text = "Calib. till:";
            this.lblSinuTestCalib.Visible = false;
            // 
            // lblSinuTestCalibDate
            // 
            this.lblSinuTestCalibDate.BackColor = System.Drawing.Color.White;
            this.lblSinuTestCalibDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSinuTestCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSinuTestCalibDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSinuTestCalibDate.Location = new System.Drawing.Point(350, 7);
            this.lblSinuTestCalibDate.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.lblSinuTestCalibDate.Name = "lblSinuTestCalibDate";
            this.lblSinuTestCalibDate.ReadOnly = true;
            this.lblSinuTestCalibDate.Size = new System.Drawing.Size(87, 15);
            this.lblSinuTestCalibDate.TabIndex = 455;
            this.lblSinuTestCalibDate.TabStop = false;
            this.lblSinuTestCalibDate.Text = "-";
            this.lblSinuTestCalibDate.Visible = false;
            // 
            // SinuTestEqNrLblTop
            // 
            this.SinuTestEqNrLblTop.AutoSize = true;
            this.SinuTestEqNrLblTop.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SinuTestEqNrLblTop.ForeColor = System.Drawing.Color.Black;
            this.SinuTestEqNrLblTop.Location = new System.Drawing.Point(443, 7);
            this.SinuTestEqNrLblTop.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.SinuTestEqNrLblTop.Name = "SinuTestEqNrLblTop";
            this.SinuTestEqNrLblTop.Size = new System.Drawing.Size(99, 17);
            this.SinuTestEqNrLblTop.TabIndex = 453;
            this.SinuTestEqNrLblTop.Text = "Equipment n°:";
            this.SinuTestEqNrLblTop.Visible = false;
            // 
            // SinuTestEqNrLbl
            // 
            this.SinuTestEqNrLbl.BackColor = System.Drawing.Color.White;
            this.SinuTestEqNrLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SinuTestEqNrLbl.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SinuTestEqNrLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SinuTestEqNrLbl.Location = new System.Drawing.Point(542, 7);
            this.SinuTestEqNrLbl.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.SinuTestEqNrLbl.Name = "SinuTestEqNrLbl";
            this.SinuTestEqNrLbl.ReadOnly = true;
            this.SinuTestEqNrLbl.Size = new System.Drawing.Size(64, 15);
            this.SinuTestEqNrLbl.TabIndex = 452;
            this.SinuTestEqNrLbl.TabStop = false;
            this.SinuTestEqNrLbl.Text = "-";
            this.SinuTestEqNrLbl.Visible = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.disconnectBtn);
            this.flowLayoutPanel2.Controls.Add(this.scanBtn);
            this.flowLayoutPanel2.Controls.Add(this.connectServerBtn);
            this.flowLayoutPanel2.Controls.Add(this.connectBtn);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(616, 10);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(445, 27);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // disconnectBtn
            // 
            this.disconnectBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.disconnectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.disconnectBtn.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.disconnectBtn.ForeColor = System.Drawing.Color.White;
            this.disconnectBtn.Location = new System.Drawing.Point(8, 1);
            this.disconnectBtn.Margin = new System.Windows.Forms.Padding(8, 1, 2, 0);
            this.disconnectBtn.Name = "disconnectBtn";
            this.disconnectBtn.Size = new System.Drawing.Size(90, 26);
            this.disconnectBtn.TabIndex = 1;
            this.disconnectBtn.Text = "Disconnect";
            this.disconnectBtn.UseVisualStyleBackColor = false;
            this.disconnectBtn.Visible = false;
            this.disconnectBtn.Click += new System.EventHandler(this.DisconnectBtn_Click);
            // 
            // scanBtn
            // 
            this.scanBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.scanBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.scanBtn.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scanBtn.ForeColor = System.Drawing.Color.White;
            this.scanBtn.Location = new System.Drawing.Point(105, 1);
            this.scanBtn.Margin = new System.Windows.Forms.Padding(5, 1, 2, 0);
            this.scanBtn.Name = "scanBtn";
            this.scanBtn.Size = new System.Drawing.Size(78, 26);
        }
    }
}
