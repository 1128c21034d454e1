using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ServiceContract.drarolia.Public;

namespace pmbszz {
    /// <summary>
    /// Borderless topmost splash form. Closing it ends the caller's ShowDialog, so the caller
    /// resumes only after WorkEvent has returned.
    /// </summary>
    public class Splashwindow : Form {
        private ImageList imageList1;
        private Label lbltext;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public FrameWorkEvent WorkEvent { get; set; }

        public AppWorkEvent AppEvent { get; set; }

        private double Progress { get; set; } = 600d;

        public Splashwindow() {
            InitializeComponent();
            Load += new EventHandler(Splashwindow_Load);
        }

        private void Splashwindow_Load(object sender, EventArgs e) {
            string imagePath = Path.Combine(AppHelper.AppDir, "Images/启动页.png");
            if (File.Exists(imagePath)) {
                this.BackgroundImage = new Bitmap(imagePath);
            }
            // WorkEvent runs off the UI thread so the form keeps painting. Close is posted back
            // with BeginInvoke because the form belongs to the UI thread.
            Thread worker = new Thread(() => {
                ExceptionDispatchInfo error = null;
                try {
                    WorkEvent?.Invoke();
                } catch (Exception ex) {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
                // Without a handle BeginInvoke would throw, so no close is posted in that case.
                if (this.IsHandleCreated) {
                    this.BeginInvoke(new Action(() => {
                        Close();
                        error?.Throw();
                    }));
                }
            });
            worker.Start();
        }

        /// <summary>
        /// Callable from any thread, for example from the log4net appender. The label update is
        /// posted to the UI thread, and text arriving before the handle exists is dropped.
        /// </summary>
        public void ShowText(string txt) {
            Thread.Sleep(3);
            if (this.IsHandleCreated) {
                this.BeginInvoke(new Action(() => {
                    Progress += 5d;
                    lbltext.Text = txt;
                }));
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.lbltext = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lbltext
            // 
            this.lbltext.BackColor = System.Drawing.Color.White;
            this.lbltext.ForeColor = System.Drawing.Color.Black;
            this.lbltext.Location = new System.Drawing.Point(8, 250);
            this.lbltext.Name = "lbltext";
            this.lbltext.Size = new System.Drawing.Size(544, 17);
            this.lbltext.TabIndex = 0;
            this.lbltext.Text = "label1";
            // 
            // Splashwindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 272);
            this.ControlBox = false;
            this.Controls.Add(this.lbltext);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Coral;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Splashwindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "splashwindow";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
