/*
 * A Windows Forms tool that connects to a SQL Server database, loads every row of the Patients and
 * ImageSets tables into two in-memory lists, and then renames or copies patient and image set
 * folders under a chosen root directory. The user unlocks the settings with the Ok button, picks a
 * server and database, a source path and a move-or-copy mode. Each choice sets one of three flags
 * (databaseOk, pathOk, methodOk), and ValidateStatus enables the run button only when all three
 * are true. The run happens on a BackgroundWorker, which fills two counters and a log string that
 * the completion handler writes to the info box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ImageBank.ExportTool.Models;

namespace ImageBank.ExportTool
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Filled by GetPatients and GetImageSets when a database is selected. The background run
        /// reads these lists but never changes them.
        /// </summary>
        List<PatientModel> patients;
        List<ImageSetModel> imageSets;
        string connectionString;

        /// <summary>
        /// The three readiness flags. Each is set by its own handler and combined only in
        /// ValidateStatus.
        /// </summary>
        bool databaseOk;
        bool pathOk;
        bool methodOk;

        /// <summary>
        /// Shorthand for the line break appended to every message in the info box.
        /// </summary>
        private readonly string n = Environment.NewLine;
        /// <summary>
        /// Rename counters, reset to zero in ButtonDoWorkClick, increased during the background run
        /// and shown by BackWorkerRunWorkerCompleted.
        /// </summary>
        private int indexPatient;
        private int indexImageSet;
        /// <summary>
        /// Log of skipped folders, built during the background run and appended to the info box
        /// once the run completes.
        /// </summary>
        private string backgroundText;
        
        public FormMain()
        {
            InitializeComponent();
            buttonInfoOk.Focus();
        }

        void FormMainLoad(object sender, EventArgs e)
        {
            // Both settings groups stay locked until ButtonInfoOkClick, so the start instructions
            // are read first.
            groupBoxDB.Enabled = false;
            groupBoxPath.Enabled = false;
            buttonInfoOk.Focus();

            comboBoxAuthenticationMode.Items.Add("Window Authentication");
            comboBoxAuthenticationMode.Items.Add("SQL Server Authentication");
            // Setting the index raises ComboBoxAuthenticationModeSelectedIndexChanged, which
            // already calls SetLogin(false) for index 0.
            comboBoxAuthenticationMode.SelectedIndex = 0;

            // The lists must exist before any database is selected, because the selection handler
            // calls Clear on them.
            patients = new List<PatientModel>();
            imageSets = new List<ImageSetModel>();
            SetLogin(false);
        }

        void ButtonInfoOkClick(object sender, EventArgs e)
        {
            textBoxInfo.Text = string.Empty;
            groupBoxDB.Enabled = true;
            groupBoxPath.Enabled = true;
            buttonInfoOk.Visible = false;
        }

        void ComboBoxAuthenticationModeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is "SQL Server Authentication", the only mode that enables the user name and
            // password fields.
            SetLogin(comboBoxAuthenticationMode.SelectedIndex == 1);
        }

        void ComboBoxDatabaseSelectedIndexChanged(object sender, EventArgs e)
        {
            // The connection string now includes the selected database as its initial catalog.
            connectionString = BuildConnectString();
            // Stale rows from a previous database are dropped first, so a failed connection leaves
            // both lists empty and databaseOk false.
            patients.Clear();
            imageSets.Clear();
            if (IsDatabaseConnectionUp(connectionString))
            {
                GetPatients();
                GetImageSets();
            }
            // Runs even when the connection failed. In that case, both lists stay empty.
            if (patients.Count > 0 && imageSets.Count > 0)
            {
                databaseOk = true;
                ValidateStatus();
            }
            else
            {
                databaseOk = false;
                ValidateStatus();
                textBoxInfo.Text += "Ingen data hittades, kontrollera databaskopplingen!" + n + n;
            }
        }

        void ButtonDbLoadClick(object sender, EventArgs e)
        {
            // Lists the databases on the server. No database is selected yet, so
            // BuildConnectString adds no initial catalog and the server's default database is
            // used.
            textBoxInfo.Text += "Populerar databasnamn..." + n;
            comboBoxDatabase.Items.Clear();

            connectionString = BuildConnectString();

            var cn = new SqlConnection(connectionString);
            try
            {
                cn.Open();
                var cmd = new SqlCommand
                              {
                                  Connection = cn,
                                  CommandType = CommandType.StoredProcedure,
                                  CommandText = "sp_databases"
                              };

                // sp_databases returns the database name in its first column, which is the only
                // value read here.
                SqlDataReader rd = cmd.ExecuteReader();
                var i = 0;
                while (rd.Read())
                {
                    comboBoxDatabase.Items.Add(rd.GetString(0));
                    i++;
                }
                textBoxInfo.Text += @"Antal databasnamn tillagda: " + i + n + n;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught. A failed connection shows a message box and a line
                // in the info box, and leaves the combo box empty.
                MessageBox.Show(@"Error: " + ex.Message);
                textBoxInfo.Text += "Felaktig databaskoppling!" + n + n;
            }
            finally
            {
                if (cn.State != ConnectionState.Closed)
                    cn.Close();
            }
        }

        /// <summary>
        /// Builds the connection string from the current UI state. The value of each control is
        /// read when this runs, so it must be called again after any of them changes.
        /// </summary>
        private string BuildConnectString()
        {
            var builder = new SqlConnectionStringBuilder();

            builder.DataSource = textBoxServerName.Text;
            
            // The catalog is set only when a database is selected with a non-empty name.
            if (comboBoxDatabase.SelectedItem != null && comboBoxDatabase.SelectedItem.ToString() != string.Empty)
            {
                builder.InitialCatalog = comboBoxDatabase.SelectedItem.ToString();
            }

            // Index 0 uses Windows integrated security and ignores the user name and password
            // boxes.
            if (comboBoxAuthenticationMode.SelectedIndex == 0)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = textBoxUserName.Text;
                builder.Password = textBoxPassword.Text;
            }

            // The timeout is 10 seconds, so an unreachable server fails fast instead of freezing
            // the UI thread for the default timeout.
            builder.ConnectTimeout = 10;

            return builder.ConnectionString;
        }

        /// <summary>
        /// Opens and closes a test connection. Returns false only for a SqlException; any other
        /// exception type reaches the caller.
        /// </summary>
        private static bool IsDatabaseConnectionUp(string connString)
        {
            SqlConnection cn = null;

            try
            {
                cn = new SqlConnection(connString);
                cn.Open();
                return cn.State == ConnectionState.Open;
            }
            catch (SqlException)
            {
                return false;
            }
            finally
            {
                if (cn != null)
                {
                    if (cn.State == ConnectionState.Open)
                    {
                        cn.Close();
                    }
                    cn.Dispose();
                }
            }
        }

        void ButtonSetPathClick(object sender, EventArgs e)
        {
            // Starts the dialog at the existing path, or at ImageBankData under the user's
            // Personal folder when the box is empty.
            string setPath = textBoxPath.Text != string.Empty
                                 ? textBoxPath.Text
                                 : Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                                   "\\ImageBankData";

            var fd = new FolderBrowserDialog();
            fd.ShowNewFolderButton = false;
            fd.SelectedPath = setPath;

            DialogResult result = fd.ShowDialog();
            if (result == DialogResult.OK && fd.SelectedPath != null)
            {
                textBoxPath.Text = fd.SelectedPath;
                // Only counts the top-level subfolders of the chosen path, for the info box.
                string[] d = Directory.GetDirectories(textBoxPath.Text);
                textBoxInfo.Text += @"Sökvägen innehåller " + d.Length + " undermappar." + n + n;
                // Cancelling the dialog clears pathOk, even if a path was chosen before.
                pathOk = true;
                ValidateStatus();
            }
            else
            {
                pathOk = false;
                ValidateStatus();
            }
        }

        void ButtonSetTargetPathClick(object sender, EventArgs e)
        {
            string setPath = textBoxTargetPath.Text != string.Empty
                                 ? textBoxTargetPath.Text
                                 : Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                                   "\\ImageBankData";

            var fd = new FolderBrowserDialog();
            fd.ShowNewFolderButton = false;
            fd.SelectedPath = setPath;

            DialogResult result = fd.ShowDialog();
            if (result == DialogResult.OK && fd.SelectedPath != null)
            {
                // The copy target is always a new ImageBankData_ReadCopy subfolder of the folder
                // picked here.
                textBoxTargetPath.Text = fd.SelectedPath + "\\ImageBankData_ReadCopy";
                // The target alone is not enough. pathOk also needs a source path.
                pathOk = textBoxPath.Text != string.Empty;
                ValidateStatus();
            }
            else
            {
                pathOk = false;
                ValidateStatus();
            }
        }

        void ButtonCheckDataClick(object sender, EventArgs e)
        {
            // Debug dump of the loaded rows. Its button stays hidden until
            // LabelDatabaseDoubleClick makes it visible.
            if (patients != null && imageSets != null)
            {
                string infoText = string.Empty;
                foreach (PatientModel patient in patients)
                {
                    infoText += "FN: " + patient.FirstName + ", LN:" + patient.LastName + ", SSN: " + patient.SSN +
                                ", BD: " + patient.BirthDate + ", PN: " + patient.PersNr + n;
                }
                infoText += n;
                foreach (ImageSetModel imageSet in imageSets)
                {
                    infoText += "ISD: " + imageSet.ImageSetDate + ", L: " + imageSet.Label + n;
                }
                textBoxInfo.Text += infoText + n;
            }
        }

        /// <summary>
        /// Both radio buttons share this handler. Switching mode raises it twice, once for the
        /// button that is unchecked and once for the one that is checked, and the final state is
        /// the same either way.
        /// </summary>
        void RadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCopy.Checked)
            {
                labelTargetPath.Enabled = true;
                buttonSetTargetPath.Enabled = true;
                textBoxTargetPath.Enabled = true;

                // Proposes a sibling folder as the copy target, for example C:\Bilddata becomes
                // C:\Bilddata_ReadCopy. The box is left empty when no source path is set.
                textBoxTargetPath.Text = textBoxPath.Text != string.Empty ? textBoxPath.Text + "_ReadCopy" : string.Empty;
            }
            else
            {
                labelTargetPath.Enabled = false;
                buttonSetTargetPath.Enabled = false;
                textBoxTargetPath.Enabled = false;

                textBoxTargetPath.Text = string.Empty;
            }
            // methodOk is false only while neither mode has been chosen, which is the state at
            // startup.
            methodOk = radioButtonCopy.Checked || radioButtonMove.Checked;
            ValidateStatus();
        }

        void ValidateStatus()
        {
            buttonDoWork.Enabled = pathOk && databaseOk && methodOk;
        }

        void SetLogin(bool status)
        {
            labelUserName.Enabled = status;
            textBoxUserName.Enabled = status;
            labelPassword.Enabled = status;
            textBoxPassword.Enabled = status;
        }

        private void GetImageSets()
        {
            // Replaces the list instance instead of filling the cleared one. Rows read before a
            // failure stay in the new list.
            imageSets = new List<ImageSetModel>();

            var connection = new SqlConnection(connectionString);
            var cmd = new SqlCommand
                          {
                              CommandText = "SELECT * FROM ImageSets",
                              Connection = connection
                          };
            try
            {
                connection.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    string imageSetId = string.Empty,
                           imageSetDate = string.Empty,
                           patientId = string.Empty,
                           label = string.Empty;

                    // Matches columns by exact name, so a table missing a column leaves that value
                    // empty rather than failing.
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (reader.GetName(i) == "ImageSetId")
                            imageSetId = reader[i].ToString();
                        if (reader.GetName(i) == "ImageSetDate")
                            imageSetDate = reader[i].ToString();
                        if (reader.GetName(i) == "PatientId")
                            patientId = reader[i].ToString();
                        if (reader.GetName(i) == "Label")
                            label = reader[i].ToString();
                    }
                    // Rows without an id or a date are skipped. For a date read as 2011-01-01
                    // 00:00:00, the stored value is 2011-01-01, with month and day padded to two
                    // digits.
                    if (imageSetId != string.Empty && imageSetDate != string.Empty)
                    {
                        DateTime time = DateTime.Parse(imageSetDate);
                        imageSets.Add(new ImageSetModel {ImageSetId = imageSetId,
                                                         ImageSetDate = time.Year + "-" + time.Month.ToString().PadLeft(2, '0') + "-" + time.Day.ToString().PadLeft(2, '0'), 
                                                         PatientId = patientId, 
                                                         Label = label });
                    }
                }
                textBoxInfo.Text += @"ImageSets hittade i databasen: " + imageSets.Count + n + n;
            }
            catch (Exception ex)
            {
                // Any read or parse failure ends the loop, shows a message and keeps the rows
                // added so far.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                connection.Close();
            }
        }

        private void GetPatients()
        {
            // Unlike image sets, every patient row is added, even when all of its fields are
            // empty.
            patients = new List<PatientModel>();

            var connection = new SqlConnection(connectionString);
            var cmd = new SqlCommand
            {
                CommandText = "SELECT * FROM Patients",
                Connection = connection
            };
            try
            {
                connection.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    string firstName = string.Empty,
                           lastName= string.Empty,
                           patientId= string.Empty,
                           ssn = string.Empty,
                           birthDate = string.Empty,
                           persNr = string.Empty;

                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (reader.GetName(i) == "FirstName")
                            firstName = reader[i].ToString();
                        if (reader.GetName(i) == "LastName")
                            lastName = reader[i].ToString();
                        if (reader.GetName(i) == "PatientId")
                            patientId = reader[i].ToString();
                        if (reader.GetName(i) == "SSN")
                            ssn = reader[i].ToString();
                        if (reader.GetName(i) == "BirthDate")
                            birthDate = reader[i].ToString();
                        if (reader.GetName(i) == "PersNr")
                            persNr = reader[i].ToString();
                    }
                    patients.Add(new PatientModel { PatientId = patientId, FirstName = firstName, LastName = lastName, SSN = ssn, BirthDate = birthDate, PersNr = persNr });
                }
                textBoxInfo.Text += @"Patienter hittade i databasen: " + patients.Count + n;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                connection.Close();
            }
        }

        void ButtonDoWorkClick(object sender, EventArgs e)
        {
            // Locks all inputs for the run, so the settings and the lists cannot change while the
            // worker uses them.
            buttonDoWork.Enabled = false;
            groupBoxDB.Enabled = false;
            groupBoxPath.Enabled = false; 
            indexPatient = 0;
            indexImageSet = 0;

            var worker = new BackgroundWorker();
            worker.DoWork += BackWorkerDoWork;
            worker.RunWorkerCompleted += BackWorkerRunWorkerCompleted;
            // The paths are read here, on the UI thread, since the worker may not touch the controls.
            worker.RunWorkerAsync(new[] { textBoxPath.Text, textBoxTargetPath.Text });
        }

        void BackWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            backgroundText = string.Empty;
            var paths = (string[])e.Argument;
            // Source root with a trailing separator. Every folder path built below also ends in a
            // separator, which RenameImageSetFolders relies on when it joins paths.
            string basePath = paths[0] + "\\";

            foreach (PatientModel patient in patients)
            {
                string targetpath = basePath + patient.FolderName + "\\";
                // Copy mode writes the renamed patient folder under the target root instead of
                // beside the source.
                if (radioButtonCopy.Checked)
                {
                    targetpath = paths[1] + "\\" + patient.FolderName + "\\";
                }
                string pPath = basePath + patient.PatientId + "\\";
                string ssnPath = basePath + patient.SSN + "\\";
                // A folder named by PatientId is preferred over one named by SSN. A patient with
                // neither folder present is skipped without a log line.
                if (patient.PatientId != string.Empty && Directory.Exists(pPath))
                {
                    RenamePatientFolders(pPath, targetpath);
                }
                else if (patient.SSN != string.Empty && Directory.Exists(ssnPath))
                {
                    RenamePatientFolders(ssnPath, targetpath);
                }
            }
        }

        /// <summary>
        /// Move mode renames the image set subfolders inside the source first, then moves the
        /// patient folder. If the patient target already exists, the subfolders stay renamed in
        /// place. Copy mode copies the whole tree first and renames only inside the copy, leaving
        /// the source unchanged.
        /// </summary>
        private void RenamePatientFolders(string sourcePath, string targetPath)
        {
            if (radioButtonMove.Checked)
            {
                RenameImageSetFolders(sourcePath);
                if (!Directory.Exists(targetPath))
                {
                    Directory.Move(sourcePath, targetPath);
                    indexPatient ++;
                }
                else
                {
                    backgroundText += "PatientDirectory exists, not renamed: " + targetPath + n;
                }
            }
            else //Copy
            {
                if (!Directory.Exists(targetPath))
                {
                    DirectoryCopy(sourcePath, targetPath, true);
                    RenameImageSetFolders(targetPath);
                    indexPatient ++;
                }
                else
                {
                    backgroundText += "PatientDirectory exists, not renamed: " + targetPath + n;
                }
            }
        }

        private void RenameImageSetFolders(string path)
        {
            // Each immediate subfolder name is treated as an ImageSetId and looked up in the
            // loaded list.
            string[] getDir = Directory.GetDirectories(path);
            foreach (string s in getDir)
            {
                ImageSetModel imageSet = GetImageset(Path.GetFileName(s));
                // GetImageset returns null for an unknown id. Unmatched and already-existing
                // folders both go to the same log line.
                if (imageSet != null && imageSet.FolderName != string.Empty && !Directory.Exists(path + imageSet.FolderName))
                {
                    // The new name is joined by plain concatenation, so path must already end with
                    // a separator.
                    Directory.Move(s, path + imageSet.FolderName);
                    indexImageSet ++;
                }
                else
                {
                    backgroundText +="ImageSetDirectory exists, not renamed: " + s + n;
                }
            }
        }

        /// <summary>
        /// Linear search with no early exit: if ids repeat, the last match wins. Returns null when
        /// no id matches.
        /// </summary>
        private ImageSetModel GetImageset(string imagesetId)
        {
            ImageSetModel returnImageSet = null;
            foreach (ImageSetModel imageset in imageSets)
            {
                if (imageset.ImageSetId.Equals(imagesetId))
                {
                    returnImageSet = imageset;
                }
            }
            return returnImageSet;
        }

        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            var dir = new DirectoryInfo(sourceDirName);
            // Subfolders are listed before the destination is created, so a destination made
            // inside the source is not copied into itself.
            DirectoryInfo[] dirs = dir.GetDirectories();
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // Overwrite is off, so a file that already exists at the destination throws and
                // ends the run.
                file.CopyTo(temppath, false);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, true);
                }
            }
        }

        void BackWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in the worker arrives here as e.Error. The counters are then not
            // shown, but the log collected up to the failure still is.
            if (e.Error != null)
                textBoxInfo.Text += "Error: " + e.Error.Message;
            else
            {
                textBoxInfo.Text += @"Antal namnbyten genomförda på Patienter: " + indexPatient + n;
                textBoxInfo.Text += @"Antal namnbyten genomförda på ImageSets: " + indexImageSet + n + n;
            }
            textBoxInfo.Text += backgroundText + n;

            // Unlocks the inputs again, even after an error, so the user can change settings and
            // run again.
            buttonDoWork.Enabled = true;
            groupBoxDB.Enabled = true;
            groupBoxPath.Enabled = true;
        }

        void LabelDatabaseDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the database label shows or hides the debug data button.
            buttonCheckData.Visible = !buttonCheckData.Visible;
        }
    }
}
