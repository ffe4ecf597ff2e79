/*
 * Exposes a Windows form to the configuration-assistant host through MEF, letting the user view
 * and edit login and secret credentials per juridical person. Applay stores a connection string in
 * a static field and opens a new form if none of this type is open. On load the form builds a
 * grid, fills it from DbAdapter.GetAuthsParams and then sizes the window to the grid. The password
 * column is masked on display only, and the save button copies every row into new objects by
 * column position and passes them to DbAdapter.SaveAuthsParams.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CfgAssistentContract;
using CfgAuthJurPersonsExt.CALDEVIK;

namespace CfgAuthJurPersonsExt
{
    [System.ComponentModel.Composition.Export(typeof(ICfgAssistantExtension))]
    public partial class AuthJurPersonForm : Form, ICfgAssistantExtension
    {
        /// <summary>
        /// Static, so the string set through Applay on the host's instance is also visible to the
        /// separate form that Applay opens; a non-string argument leaves it unchanged.
        /// </summary>
        public static string _connectionString = "Data Source = Galtedor32; POOLING = FALSE";
        /// <summary>
        /// Built in the Load handler rather than in InitializeComponent, so it stays null until the
        /// form has loaded; sizing and saving both read it.
        /// </summary>
        private DataGridView dataGridView;

        public AuthJurPersonForm()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return "CfgAuthJurPersonsExt"; }
        }

        public Version Version
        {
            get { return new Version(1, 0, 0, 0); }
        }

        public string Description
        {
            get { return "Плагин для настройки учетных записей юр.лиц"; }
        }

        public string AuthorName
        {
            get { return "Teltatix"; }
        }

        /// <summary>
        /// The form shown here is a new instance, not this one, and is opened only when no
        /// AuthJurPersonForm of any origin is already open.
        /// </summary>
        public void Applay(object value)
        {
            if (value is string str)
            {
                _connectionString = str;
            }

            if (!Application.OpenForms.OfType<AuthJurPersonForm>().Any())
            {
                var form = new AuthJurPersonForm();
                form.Show();
            }
        }

        public Form GetUI()
        {
            return this;
        }

        /// <summary>
        /// Order matters: the grid must be added and bound before sizing, because the window size
        /// is computed from the bound columns and rows.
        /// </summary>
        private void AuthJurPersonForm_Load(object sender, EventArgs e)
        {
            dataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                BackColor = Color.Aqua,
            };
            dataGridView.CellFormatting += dataGridView_CellFormatting;
            this.Controls.Add(dataGridView);
            View();
            CorrectWindowSize();
        }

        public void CorrectWindowSize()
        {
            // Example: visible columns 100 and 200 wide with three 22-pixel rows give 343 by 116,
            // placing the button at (223, 91).
            int winWidth = WinObjFunctions.CountGridWidth(dataGridView);
            int winHeight = WinObjFunctions.CountGridHeight(dataGridView);
            ClientSize = new Size(winWidth, winHeight);
            // With the button's 115 by 23 size this leaves 5 pixels on its right and 2 below.
            btn_AuthJurPersons_Save.Location = new Point(winWidth - 120, winHeight - 25);
        }

        private void View()
        {
            // Column names come from the AuthJuridicalPersParams properties; each lookup below
            // fails if a name is absent.
            var bindingSource = new BindingSource {DataSource = new BindingList<AuthJuridicalPersParams>(DbAdapter.GetAuthsParams())};
            dataGridView.DataSource = bindingSource;

            // Otherwise the empty new-row placeholder would also be read on save, where its null
            // cells cannot be unboxed to int.
            dataGridView.AllowUserToAddRows = false;

            // Hidden columns stay in the grid, so save still reads their values, while
            // CountGridWidth leaves them out.
            dataGridView.Columns["ID"].Visible = false;
            dataGridView.Columns["ID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.Columns["InterfaceId"].Visible = false;
            dataGridView.Columns["InterfaceId"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.Columns["JuridicalPersonId"].HeaderText = "ID Юр. лица";
            dataGridView.Columns["JuridicalPersonId"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.Columns["JuridicalShortName"].HeaderText = "Краткое наименование Юр.лица";
            dataGridView.Columns["JuridicalShortName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.Columns["UserLogin"].HeaderText = "Имя пользователя (Api Key)";
            dataGridView.Columns["UserLogin"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.Columns["UserPsw"].HeaderText = "Пароль пользователя (Secret Key)";
            dataGridView.Columns["UserPsw"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.Columns["Title"].HeaderText = "Краткое описание";
            dataGridView.Columns["Title"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView.AutoResizeColumns();

            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridView.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
        }

        /// <summary>
        /// Only the displayed text changes; the cell value keeps the real secret, so saving writes
        /// the unmasked password.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && dataGridView.Columns[e.ColumnIndex].Name == "UserPsw")
            {
                // A negative row index is the header cell, which keeps its caption; a cell being
                // edited keeps the secret, so the editor starts from it and not from the mask.
                if (e.RowIndex >= 0 && !dataGridView[e.ColumnIndex, e.RowIndex].IsInEditMode)
                {
                    // The mask keeps the secret's length, so "abc12" appears as "*****".
                    e.Value = new string('*', e.Value.ToString().Length);
                }
            }
        }

        /// <summary>
        /// Cells are mapped by column index, so the bound column order must match cases 0 to 6; any
        /// extra columns are ignored.
        /// </summary>
        private void btn_AuthJurPersons_Save_Click(object sender, EventArgs e)
        {
            var authJurParamsCol = new List<AuthJuridicalPersParams>();

            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                var authJurParams = new AuthJuridicalPersParams();
                for (int j = 0; j < dataGridView.Columns.Count; j++)
                {
                    object val = dataGridView[j, i].Value;
                    switch (j)
                    {
                        case 0:
                            // The first three columns must hold boxed int values; unboxing null or
                            // another type throws.
                            authJurParams.ID = (int) val;//id
                            break;
                        case 1:
                            authJurParams.InterfaceId = (int) val; //InterfaceId
                            break;
                        case 2:
                            authJurParams.JuridicalPersonId = (int) val; //JuridicalPersonId
                            break;
                        case 3:
                            authJurParams.JuridicalShortName = (string) val; //JuridicalShortName
                            break;
                        case 4:
                            authJurParams.UserLogin = (string) val; //UserLogin
                            break;
                        case 5:
                            authJurParams.UserPsw = (string) val; //UserPsw
                            break;
                        case 6:
                            authJurParams.Title = (string) val; //Title
                            break;
                    }
                }
                authJurParamsCol.Add(authJurParams);
            }

            // With no rows, SaveAuthsParams is not called at all.
            if (authJurParamsCol.Count > 0)
            {
                DbAdapter.SaveAuthsParams(authJurParamsCol);
            }
        }

        public static class WinObjFunctions
        {
            public static int CountGridWidth(DataGridView dgv)
            {
                int calculatedWidth = 0;

                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    if (column.Visible)
                    {
                        calculatedWidth = calculatedWidth + column.Width;
                    }
                }

                // Sums only visible column widths and adds a fixed 43-pixel margin.
                return calculatedWidth + 43;
            }

            public static int CountGridHeight(DataGridView dgv)
            {
                // Adds a fixed 50 pixels to the combined height of the visible rows.
                return dgv.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 50;
            }
        }
    }
}
