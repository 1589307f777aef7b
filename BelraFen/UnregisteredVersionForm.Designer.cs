namespace BelraFen
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class UnregisteredVersionForm
    {
        private IContainer components;
        private Button btnRegistration;
        private Button btnOk;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UnregisteredVersionForm));
            this.btnRegistration = new Button();
            this.btnOk = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // btnRegistration
            // 
            resources.ApplyResources(this.btnRegistration, "btnRegistration");
            this.btnRegistration.Name = "btnRegistration";
            this.btnRegistration.UseVisualStyleBackColor = true;
            this.btnRegistration.Click += new System.EventHandler(this.btnRegistration_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UnregisteredVersionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnRegistration);
            this.Name = "UnregisteredVersionForm";
            this.ResumeLayout(false);
        }
    }
}
