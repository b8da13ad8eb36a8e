using System;
using System.Threading;
using System.Windows.Forms;

namespace CyvoRix
{
    public class MyForm : Form
    {
        private System.Windows.Forms.Button install_button;
        private System.Windows.Forms.Button close_button;
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label driverVersionLabel;
        private System.Windows.Forms.Label statusLine;

        public void timer1_Tick(object sender, EventArgs e)
        {
            if (worker.returnValue == 2)
            {
                if (installanim == 0)
                    installText = "...";
                else
                    installText = " " + installText;

                installanim++;
                if (installanim == 16)
                    installanim = 0;
                statusLine.Text = installText;
            }
            else
            {
                workerThread.Join();
                if (worker.returnValue == 1)
                {
                    statusLine.Text = "Failed to install";
                }
                else
                {
                    statusLine.Text = "Driver installed";
                }
                install_button.Enabled = true;     //enable install_button
            }
        }

        private Worker worker;
        private System.Threading.Thread workerThread;
        private System.Timers.Timer sys_tick;
        public String installText;
        public int installanim;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public MyForm()
        {
            try
            {
                InitializeComponent();
                worker = new Worker();
                timer1 = new System.Windows.Forms.Timer();
                timer1.Tick += new EventHandler(timer1_Tick);
                timer1.Interval = 500;
                DIFxAPI.initializeInstaller();

                driverVersionLabel.Text = "No installable drivers available";
                
                try
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader("drivers\\sundtekmtv.inf");

                    string line;
                    string substr;

                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.IndexOf("DriverVer") == 0)
                        {
                            substr = line.Substring(10);
                            driverVersion = substr;
                            driverVersionLabel.Text = "Driver Version: " + substr;
                        }
                    }
                    sr.Close();


                }
                catch (Exception)
                {
                }               

                statusLine.Text = "";
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private string driverVersion;

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    disposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void disposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.install_button = new System.Windows.Forms.Button();
            this.close_button = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.driverVersionLabel = new System.Windows.Forms.Label();
            this.statusLine = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // install_button
            // 
            this.install_button.Location = new System.Drawing.Point(291, 24);
            this.install_button.Name = "install_button";
            this.install_button.Size = new System.Drawing.Size(135, 73);
            this.install_button.TabIndex = 0;
            this.install_button.Text = "Install";
            this.install_button.UseVisualStyleBackColor = true;
            this.install_button.Click += new System.EventHandler(this.install_button_Click);
            // 
            // close_button
            // 
            this.close_button.Location = new System.Drawing.Point(291, 121);
            this.close_button.Name = "close_button";
            this.close_button.Size = new System.Drawing.Size(135, 73);
            this.close_button.TabIndex = 1;
            this.close_button.Text = "Close";
            this.close_button.UseVisualStyleBackColor = true;
            this.close_button.Click += new System.EventHandler(this.close_button_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Package Driver Version:";
            // 
            // driverVersionLabel
            // 
            this.driverVersionLabel.AutoSize = true;
            this.driverVersionLabel.Location = new System.Drawing.Point(45, 66);
            this.driverVersionLabel.Name = "driverVersionLabel";
            this.driverVersionLabel.Size = new System.Drawing.Size(131, 17);
            this.driverVersionLabel.TabIndex = 5;
            this.driverVersionLabel.Text = "new_driver_version";
            // 
            // statusLine
            // 
            this.statusLine.AutoSize = true;
            this.statusLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLine.Location = new System.Drawing.Point(41, 144);
            this.statusLine.Name = "statusLine";
            this.statusLine.Size = new System.Drawing.Size(128, 29);
            this.statusLine.TabIndex = 6;
            this.statusLine.Text = "Statusline";
            // 
            // MyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(465, 235);
            this.Controls.Add(this.statusLine);
            this.Controls.Add(this.driverVersionLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.close_button);
            this.Controls.Add(this.install_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Ralrevik Windows Driver Installer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void close_button_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void install_button_Click(object sender, EventArgs e)
        {
            install_button.Enabled = false;     //disable install_button
            workerThread = new Thread(new ThreadStart(worker.ThreadEntryPoint));
            worker.returnValue = 2;
            workerThread.Start();
            installanim = 0;
            timer1.Start();
        }
    }
}
