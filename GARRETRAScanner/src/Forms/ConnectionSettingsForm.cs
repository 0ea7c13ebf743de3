/*
 * Fills the grid from ConnectionSettings.LoadSettings when the dialog loads. On OK it rebuilds the
 * whole list from the grid rows and passes it to ConnectionSettings.SaveSettings, so the grid
 * replaces what was stored. Cancel stores nothing. A failed save also stores nothing, shows an
 * error box and leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARRETRA.Scanner.Utils.Settings;

namespace GARRETRA.Scanner.Forms
{
    /// <summary>
    /// Edits the connection list; only OK writes it back to connections.bin.
    /// </summary>
    public partial class ConnectionSettingsForm : Form
    {
        public ConnectionSettingsForm()
        {
            InitializeComponent();
        }

        private void ConnectionSettingsForm_Load(object sender, EventArgs e)
        {
            foreach (ConnectionSettings.ConnectionItem item in ConnectionSettings.LoadSettings())
            {
                // Values go in the designer's column order (Id, BarcodeURL, UploadURL, LoginName,
                // Password), and buttonOK_Click reads them back by the same cell indexes 0 to 4.
                dataGridViewConnections.Rows.Add(item.Id, item.BarcodeURL, item.UploadURL, item.LoginName, item.Password);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit commits a cell that is still being edited; without it, that cell's last
                // typed value would not be in Cells[].Value below.
                dataGridViewConnections.EndEdit();
                List<ConnectionSettings.ConnectionItem> connections = new List<ConnectionSettings.ConnectionItem>();
                foreach (DataGridViewRow row in dataGridViewConnections.Rows)
                {
                    // The grid's empty row for adding new entries is not a connection, so it is
                    // skipped.
                    if (!row.IsNewRow)
                    {
                        // An empty Id cell becomes -1. A value Convert.ToInt32 cannot take, or a
                        // non-string cell in the other columns, throws here and goes to the catch,
                        // so nothing is saved.
                        connections.Add(new ConnectionSettings.ConnectionItem
                        {
                            Id = Convert.ToInt32(row.Cells[0].Value ?? -1),
                            BarcodeURL = (string)row.Cells[1].Value,
                            UploadURL = (string)row.Cells[2].Value,
                            LoginName = (string)row.Cells[3].Value,
                            Password = (string)row.Cells[4].Value
                        });
                    }
                }
                ConnectionSettings.SaveSettings(connections);
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show("A kapcsolatok mentése során hiba történt!", "Mentés", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // None keeps a modally shown dialog open, so the user can correct the rows and
                // press OK again.
                this.DialogResult = DialogResult.None;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
