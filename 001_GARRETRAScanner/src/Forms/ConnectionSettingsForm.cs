using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GARRETRA.Scanner.Utils.Settings;

namespace GARRETRA.Scanner.Forms
{
    /// <summary>
    /// Edits the connection list; only OK writes it back to connections.bin.
    /// </summary>
    public partial class ConnectionSettingsForm : Form
    {
        private BindingList<ConnectionSettings.ConnectionItem> connections;

        public ConnectionSettingsForm()
        {
            InitializeComponent();
        }

        private void ConnectionSettingsForm_Load(object sender, EventArgs e)
        {
            connections = new BindingList<ConnectionSettings.ConnectionItem>(ConnectionSettings.LoadSettings());
            dataGridViewConnections.DataSource = connections;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridViewConnections.EndEdit();
                ConnectionSettings.SaveSettings(connections.ToList());
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show("A kapcsolatok mentése során hiba történt!", "Mentés", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
