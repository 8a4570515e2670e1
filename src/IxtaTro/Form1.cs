/*
 * Main window of an attendance reporter. Form1_Load requires the login dialog to return OK, then
 * AbrirConexion opens the data source through ClassOnGuardEnvironment, fills the employee, reader
 * and filter lists, and restores the saved date range. Actualizar then takes one of two paths,
 * chosen by a checkbox on the options form. One is a synchronous single-reader load that fills
 * dataGridView2, dgvConcentrado and comboPersonal. The other starts backgroundWorker1, whose
 * completion handler builds the dgResumen2 summary. The date pickers, FECHA_INICIAL/FECHA_FINAL,
 * list_ent/list_sal and the static EmpList are shared by both paths, and printing, export and
 * per-employee text files read from them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Deployment.Application;
using IxtaTro;
using System.Security.Principal;

namespace IxtaTro
{
    /// <summary>
    /// Form1
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Tab indexes compared with tabControl1.SelectedIndex by the print and preview handlers.
        /// Form1_Load removes the SQL, data summary, concentrado and messages tabs, which leaves
        /// the summary tab at 0 and the per-employee tab at 1. Re-added tabs go to the end, so
        /// these two positions stay valid; reordering the tabs in the designer would break this
        /// mapping.
        /// </summary>
        private const int index_tabHorasTotales = 0;
        private const int index_tabPorPersona = 1;

        /// <summary>
        /// Holds one of the range codes 0 to 4 (rangoOtro to rangoMesPasado). They match the Tag
        /// strings of the date menu items, are restored from settings at connect time and are
        /// written back in Form1_FormClosed.
        /// </summary>
        private int tipoRango = rangoEstaSemana;

        /// <summary>
        /// Readers configured for entry and for exit. They are rebuilt from the saved
        /// "panel,reader" strings in LlenarListasLectoras and from the options dialog in
        /// btnConfigurar_Click. When both lists are non-empty, an employee is shown in the
        /// two-reader layout.
        /// </summary>
        List<CReader> list_ent = new List<CReader>();
        List<CReader> list_sal = new List<CReader>();

        /// <summary>
        /// Panel and reader ids of the single entry reader and the single exit reader (the _s
        /// fields). They are loaded from settings in AbrirConexion and overwritten by the options
        /// dialog and by ActualizarConUnaSolaLectora. The value -1 means no reader was chosen.
        /// </summary>
        private int panelid = 0;
        private int panelid_s = 0;
        private int readerid = 0;
        private int readerid_s = 0;
        /// <summary>
        /// Reader descriptions, set only in ActualizarConUnaSolaLectora for the log lines written
        /// there.
        /// </summary>
        private string readerdesc = "";
        private string readerdesc_s = "";

        public Form1()
        {
            // This must come first, because backgroundWorker1 is created inside
            // InitializeComponent and the handlers below attach to it.
            InitializeComponent();

            // setup BackgroundWorker
            backgroundWorker1.DoWork +=
                new DoWorkEventHandler(ClassOnGuardEnvironment.FiltrarEventos_ListaEntradaSalida_Background);
            // DoWork is a static method of ClassOnGuardEnvironment, so the event filtering runs
            // off the UI thread. BackgroundWorker raises ProgressChanged and RunWorkerCompleted on
            // the thread that started it, so those two handlers may touch controls directly.
            backgroundWorker1.ProgressChanged +=
                new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender,
                           RunWorkerCompletedEventArgs e)
        {
            // The status, progress bar, cancel link and refresh commands are reset before the
            // outcome is checked, so the form becomes usable again after success, error and
            // cancellation alike.
            lblEstado.Text = "Datos cargados.";
            progressbar1.Value = 100;
            lblCancelar.Visible = false;
            btnActualizar.Enabled = true;
            actualizarReporteToolStripMenuItem.Enabled = true;

            // cuenta_eventos is read after the worker ends; a failed or cancelled run says so
            // instead and leaves the grids as they were.
            if (e.Error != null)
            {
                // On error the grids keep their previous contents, and the exception message from
                // the worker is shown.
                lblEstado.Text = "Error al actualizar.";
                MessageBox.Show("Error al actualizar: " + e.Error.Message);
            }
            else if (e.Cancelled)
            {
                lblEstado.Text = "Cancelado.";
            }
            else if (ClassOnGuardEnvironment.cuenta_eventos > 0)
            {
                // The summary grid is rebuilt only when the worker counted at least one event.
                // With zero events the user gets a message and the old grid stays.
                ActualizarCon2Lectoras_Fin();
            }
            else
            {
                MessageBox.Show("No hay eventos.");
            }

        }

        private void backgroundWorker1_ProgressChanged(object sender,
                                ProgressChangedEventArgs e)
        {
            // A null UserState means the worker sent only a percentage, so a generic loading text
            // is shown; otherwise the worker's own message replaces it.
            if (e.UserState == null)
                lblEstado.Text = "Cargando datos...";
            else
                lblEstado.Text = e.UserState.ToString();
            // progressbar1 keeps its default 0 to 100 range, so the worker must report percentages
            // inside it; setting Value outside that range throws.
            progressbar1.Value = e.ProgressPercentage;
        }

        private void Wln(string s)
        {
            // The text is logged to textBox1 on the messages tab. The tab is removed at load, but
            // the text keeps growing and becomes visible when the hidden "Ver mensajes" item
            // (Ctrl+Shift+F1) adds the tab back.
            textBox1.AppendText(s + System.Environment.NewLine);
        }

        /// <summary>
        /// Devuelve 1 o 2 si esta lectora es para entrada y salida
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="reader"></param>
        /// <returns></returns>
        private int LectoraSeleccionada(int panel, int reader)
        {

            // Each saved entry is expected as "panel,reader", as written by btnConfigurar_Click.
            // For example, "3,1" with panel 3 and reader 1 returns 1. Entry readers are checked
            // before exit readers, so a reader saved in both lists counts as an entry reader.
            if (Properties.Settings.Default.lectoras_entrada != null)
            {
                for (int i = 0; (i < Properties.Settings.Default.lectoras_entrada.Count); i++)
                {
                    // A malformed entry (no comma, or non-numeric parts) throws inside the try and
                    // is skipped, so one bad string does not hide the entries after it.
                    try
                    {
                        string[] s = Properties.Settings.Default.lectoras_entrada[i].Split(',');
                        int p = int.Parse(s[0]);
                        int r = int.Parse(s[1]);

                        if (panel == p && reader == r)
                        {
                            return 1;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

            }

            // The exit list is consulted only when the reader was not found among the entry
            // readers.
            if (Properties.Settings.Default.lectoras_salida != null)
            {
                for (int i = 0; (i < Properties.Settings.Default.lectoras_salida.Count); i++)
                {
                    try
                    {
                        string[] s = Properties.Settings.Default.lectoras_salida[i].Split(',');
                        int p = int.Parse(s[0]);
                        int r = int.Parse(s[1]);

                        if (panel == p && reader == r)
                        {
                            return 2;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Zero means the reader is in neither list; LlenarListasLectoras then puts it in the
            // unassigned list of the options form.
            return 0;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // Nothing connects unless the login dialog returns OK; any other result closes the
                // main form.
                if (frmLogin.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The version title is set first. Then the connection is opened without
                        // loading any events (false), and the configuration summary is shown using
                        // the lists just filled.
                        PonerVersion();
                        AbrirConexion(false);
                        MostarConfiguracion();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.Message);
                    }

                    // These tabs are removed after setup, so only the summary and per-employee
                    // tabs remain, at the indexes the print handlers expect.
                    // avanzadoToolStripMenuItem_Click and verMensajesToolStripMenuItem_Click can
                    // add the SQL and messages tabs back.
                    tabControl1.TabPages.Remove(tabSQL);
                    tabControl1.TabPages.Remove(tabResumen1);
                    tabControl1.TabPages.Remove(tabConcentrado);
                    tabControl1.TabPages.Remove(tabMensajes);
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        private void AbrirConexion(bool llenardatos)
        {
            try
            {
                // The saved reader ids and the date format are copied into the fields and into
                // ClassOnGuardEnvironment before connecting. LlenarListasLectoras below matches
                // the combo selections against these values.
                readerid = Properties.Settings.Default.readerid;
                panelid = Properties.Settings.Default.panelid;
                readerid_s = Properties.Settings.Default.readerid_s;
                panelid_s = Properties.Settings.Default.panelid_s;
                ClassOnGuardEnvironment.formatoFecha = Properties.Settings.Default.formatofecha;

                // The result is false when Open reports failure or when a SqlException was already
                // shown by IntentarConexion. Other exceptions reach the catch at the end of this
                // method.
                bool conexion_ok = IntentarConexion();

                if (conexion_ok)
                {
                    Properties.Settings.Default.Save();
                    // Order matters. The combos and reader lists copy the collections that Open
                    // filled. CargarConfiguracionFecha restores the range type and saved dates,
                    // and ActualizarTipoRango then recomputes preset ranges from today.
                    LlenarComboPersonal();
                    LlenarCombosOpciones();
                    LlenarListasLectoras();
                    CargarConfiguracionFecha();
                    ActualizarTipoRango();

                    // Both callers shown pass false, so connecting never runs an event query on
                    // its own; the user starts one with Actualizar.
                    if (llenardatos)
                        this.Actualizar();

                    Properties.Settings.Default.Save();
                }

                else
                {
                    MessageBox.Show("Error en la conexión con el servidor, intente entrar nuevamente.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        private void CargarConfiguracionFecha()
        {
            // The saved range code decides whether the saved dates are used. Only rangoOtro
            // restores them; preset ranges are recomputed later by ActualizarTipoRango.
            tipoRango = Properties.Settings.Default.rango;

            if (tipoRango == rangoOtro)
            {
                try
                {
                    // The dates were stored with ToBinary in Form1_FormClosed. A stored value that
                    // decodes to a date outside the picker's allowed range makes setting Value
                    // throw ArgumentOutOfRangeException, which is handled below.
                    dtFecha1.Value = DateTime.FromBinary(Properties.Settings.Default.fecha1);
                    dtFecha2.Value = DateTime.FromBinary(Properties.Settings.Default.fecha2);
                }
                catch (ArgumentOutOfRangeException)
                {
                    //fecha inválida, ponemos la fecha del lunes de esta semana
                    DateTime d = DateTime.Today;
                    // DayOfWeek counts Sunday as 0 and Monday as 1. On a Thursday (4) the date
                    // moves back 3 days to Monday. Sunday and Monday are left as they are, so a
                    // Sunday start gives a Sunday to Saturday span.
                    int diasasemana = (int)d.DayOfWeek;
                    if (diasasemana > 1)//si no es domingo ni lunes, retrocedemos hasta el lunes
                    {
                        d = d.AddDays(-diasasemana + 1);
                    }

                    dtFecha1.Value = d;
                    // The fallback range always spans seven days, from the chosen start to six
                    // days later.
                    dtFecha2.Value = d.AddDays(6);

                }


                // Both branches enable the pickers; ActualizarTipoRango, which runs next in
                // AbrirConexion, disables them again for preset ranges.
                dtFecha1.Enabled = true;
                dtFecha2.Enabled = true;
            }
            else
            {
                dtFecha1.Enabled = true;
                dtFecha2.Enabled = true;
            }

            // The menu item whose numeric Tag equals the restored range code is checked.
            // Separators and items without a Tag (the week-move items) are skipped. continue does
            // not end the loop, and other items keep the unchecked state set in the designer.
            foreach (var item in btnFechasLista.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    if ((item as ToolStripMenuItem).Tag != null)
                    {
                        if (int.Parse((item as ToolStripMenuItem).Tag.ToString()) == tipoRango)
                        {
                            (item as ToolStripMenuItem).Checked = true;
                            continue;
                        }

                    }
                }
            }



        }

        private bool IntentarConexion()
        {
            try
            {
                bool conexion_ok;

                // The division, department, location and building filters are passed to Open,
                // which uses them when it builds the employee list.
                int idivision = Properties.Settings.Default.id_division;
                int idepartamento = Properties.Settings.Default.id_dept;
                int idubicacion = Properties.Settings.Default.id_location;
                int ibuilding = Properties.Settings.Default.id_building;

                // Integrated security uses the overload without credentials. Otherwise the saved
                // user name is combined with the password typed into the login form, which is not
                // read from settings here.
                if (Properties.Settings.Default.integratedsecurity)
                {
                    conexion_ok = ClassOnGuardEnvironment.Open(Properties.Settings.Default.Servidor,
                                Properties.Settings.Default.Catalog, Properties.Settings.Default.filtrar_ssno_vacios,
                                idivision, idepartamento, idubicacion, ibuilding);
                }
                else
                {
                    conexion_ok = ClassOnGuardEnvironment.Open(Properties.Settings.Default.Servidor,
                                Properties.Settings.Default.Catalog,
                                Properties.Settings.Default.Usuario,
                                frmLogin.Password,
                                Properties.Settings.Default.filtrar_ssno_vacios,
                                idivision, idepartamento, idubicacion, ibuilding);
                }

                return conexion_ok;
            }
            catch (SqlException ex)
            {
                // Only SqlException is turned into false. Any other exception propagates to
                // AbrirConexion's catch.
                MessageBox.Show("Error SQL (revise la configuración de conexión): " + ex.Message, "Error SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void LlenarListasLectoras()
        {

            // All lists are cleared first, so reconnecting through btnConfiguracionDeRed_Click
            // does not duplicate readers.
            list_ent.Clear();
            list_sal.Clear();
            frmOpciones.listLectoras.Items.Clear();
            frmOpciones.listLectorasEntrada.Items.Clear();
            frmOpciones.listLectorasSalida.Items.Clear();
            frmOpciones.comboLectoraEntrada.Items.Clear();
            frmOpciones.comboLectoraSalida.Items.Clear();

            for (int i = 0; i < ClassOnGuardEnvironment.ReaderList.Count; i++)
            {
                // Every reader is added to both combos in ReaderList order. This is why other code
                // can index ReaderList with a combo's SelectedIndex.
                frmOpciones.comboLectoraEntrada.Items.Add(ClassOnGuardEnvironment.ReaderList[i].readerdesc);
                frmOpciones.comboLectoraSalida.Items.Add(ClassOnGuardEnvironment.ReaderList[i].readerdesc);

                // Each reader lands in exactly one of the three option lists, according to the
                // saved entry/exit strings, and entry or exit readers are also copied into
                // list_ent or list_sal.
                switch (LectoraSeleccionada(ClassOnGuardEnvironment.ReaderList[i].panelid, ClassOnGuardEnvironment.ReaderList[i].readerid))
                {
                    case 0:
                        frmOpciones.listLectoras.Items.Add(ClassOnGuardEnvironment.ReaderList[i]);
                        break;
                    case 1:
                        frmOpciones.listLectorasEntrada.Items.Add(ClassOnGuardEnvironment.ReaderList[i]);
                        list_ent.Add(ClassOnGuardEnvironment.ReaderList[i]);
                        break;
                    case 2:
                        frmOpciones.listLectorasSalida.Items.Add(ClassOnGuardEnvironment.ReaderList[i]);
                        list_sal.Add(ClassOnGuardEnvironment.ReaderList[i]);
                        break;
                }
            }

            // The entry combo is set to the reader matching the saved panel and reader ids. With
            // unalectora, the exit combo gets the same reader and the exit search is skipped.
            for (int i = 0; i < ClassOnGuardEnvironment.ReaderList.Count; i++)
            {
                if (ClassOnGuardEnvironment.ReaderList[i].readerid == readerid &&
                ClassOnGuardEnvironment.ReaderList[i].panelid == panelid)
                {
                    frmOpciones.comboLectoraEntrada.SelectedIndex = i;

                    if (Properties.Settings.Default.unalectora)
                    {
                        frmOpciones.comboLectoraSalida.SelectedIndex = i;
                    }
                    break;
                }
            }

            if (Properties.Settings.Default.unalectora)
                return;

            // The exit combo is matched against the saved exit ids. If no reader matches, the
            // cleared combo keeps SelectedIndex -1, and ActualizarConUnaSolaLectora will then ask
            // for an exit reader.
            for (int i = 0; i < ClassOnGuardEnvironment.ReaderList.Count; i++)
            {
                if (ClassOnGuardEnvironment.ReaderList[i].readerid == readerid_s &&
                ClassOnGuardEnvironment.ReaderList[i].panelid == panelid_s)
                {
                    frmOpciones.comboLectoraSalida.SelectedIndex = i;
                    break;
                }
            }
        }

        private void LlenarCombosOpciones()
        {

            // Each combo is filled in the same order as its source list.
            // ActualizarConUnaSolaLectora relies on this when it uses
            // comboDepartamento.SelectedIndex to index DeptList.
            frmOpciones.comboDepartamento.Items.Clear();
            for (int i = 0; i < ClassOnGuardEnvironment.DeptList.Count; i++)
            {
                frmOpciones.comboDepartamento.Items.Add(ClassOnGuardEnvironment.DeptList[i]);
            }

            frmOpciones.comboBuilding.Items.Clear();
            for (int i = 0; i < ClassOnGuardEnvironment.BuildingList.Count; i++)
            {
                frmOpciones.comboBuilding.Items.Add(ClassOnGuardEnvironment.BuildingList[i]);
            }

            frmOpciones.comboLocation.Items.Clear();
            for (int i = 0; i < ClassOnGuardEnvironment.LocationList.Count; i++)
            {
                frmOpciones.comboLocation.Items.Add(ClassOnGuardEnvironment.LocationList[i]);
            }

            frmOpciones.comboDivision.Items.Clear();
            for (int i = 0; i < ClassOnGuardEnvironment.DivisionList.Count; i++)
            {
                frmOpciones.comboDivision.Items.Add(ClassOnGuardEnvironment.DivisionList[i]);
            }

        }

        private void LlenarComboPersonal()
        {
            // CEmployee objects are added directly, and later code casts the items back. Clearing
            // the items resets SelectedIndex to -1.
            comboPersonal.Items.Clear();
            for (int i = 0; i < ClassOnGuardEnvironment.EmpList.Count; i++)
            {
                comboPersonal.Items.Add(ClassOnGuardEnvironment.EmpList[i]);
            }

        }

        private void PonerVersion()
        {
            try
            {
                // When the application is network-deployed, the title is built as "versión
                // Major.Minor RevBuild.MinorRevision" from the deployment version, replacing the
                // designer title. Any exception is ignored and the title set so far stays.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    Version v = ApplicationDeployment.CurrentDeployment.CurrentVersion;
                    this.Text = "OG Asistencia versión " + v.Major + "." + v.Minor + " Rev" + v.Build + "." + v.MinorRevision;
                }
                else
                {
                    this.Text = "OG Asistencia versión X";
                }
            }
            catch (Exception)
            {
            }
        }

        private void ActualizarPersonalSeleccionado()
        {
            // Single-reader layout: day i uses column i*2 for entries and i*2+1 for exits,
            // matching the columns that LimpiarTablaResumen creates.
            if (comboPersonal.SelectedIndex >= 0)
            {
                if (!LimpiarTablaResumen()) return;

                CEmployee c;

                c = (CEmployee)comboPersonal.SelectedItem;

                // maxpares starts at 1, so at least one row exists even when no day has pairs. For
                // days with 2, 0 and 3 pairs, three rows are added.
                int maxpares = 1;

                for (int i = 0; i < c.periodo.DayList.Count; i++)
                {
                    if (c.periodo.DayList[i].TimePairList.Count > maxpares)
                        maxpares = c.periodo.DayList[i].TimePairList.Count;
                }

                dgviewPeriodo.Rows.Add(maxpares);


                for (int i = 0; i < c.periodo.DayList.Count; i++)
                {
                    for (int p = 0; p < maxpares; p++)
                    {
                        if (p < c.periodo.DayList[i].TimePairList.Count)
                        {
                            dgviewPeriodo.Rows[p].Cells[(i * 2)].Value
                                = c.periodo.DayList[i].TimePairList[p].Entry.ToShortTimeString();

                            // An exit on the same date as its entry shows only the time. An exit
                            // on a later date shows date, time and a "next day" note.
                            if (c.periodo.DayList[i].TimePairList[p].Exit.Date == c.periodo.DayList[i].TimePairList[p].Entry.Date)
                            {
                                dgviewPeriodo.Rows[p].Cells[(i * 2) + 1].Value
                                    = c.periodo.DayList[i].TimePairList[p].Exit.ToShortTimeString();
                            }
                            else
                            {
                                dgviewPeriodo.Rows[p].Cells[(i * 2) + 1].Value
                                    = c.periodo.DayList[i].TimePairList[p].Exit.ToShortDateString() + " " + c.periodo.DayList[i].TimePairList[p].Exit.ToShortTimeString() + " (salida al otro día)";
                            }
                        }
                        else
                        {
                            // Once a day runs out of pairs, its remaining rows stay empty.
                            break;
                        }
                    }
                }
            }
        }

        private void ActualizarPersonalSeleccionado_2Lectoras()
        {
            if (comboPersonal.SelectedIndex >= 0)
            {
                // Two-reader layout: column 0 holds block titles and day i is column i+1, as
                // created by LimpiarTablaResumen_2Lectoras. The method stops if that setup finds
                // no days.
                if (!LimpiarTablaResumen_2Lectoras()) return;

                CEmployee c;

                c = (CEmployee)comboPersonal.SelectedItem;

                int renglon_cabecera = 0;
                int renglon_todos = 0;
                int renglon_cabecera2 = 0;

                int maxpares = 1;

                renglon_cabecera = 0;

                for (int i = 0; i < c.periodo.DayList.Count; i++)
                {
                    if (c.periodo.DayList[i].TimePairList.Count > maxpares)
                        maxpares = c.periodo.DayList[i].TimePairList.Count;
                }

                // Row blocks are stacked. With at most 2 pairs and 5 events per day, rows 0-1 hold
                // pairs, row 2 is blank, rows 3-7 hold events, row 8 is blank, and rows 9, 10 and
                // 11 hold hours, entry count and exit count.
                dgviewPeriodo.Rows.Add(maxpares);
                dgviewPeriodo.Rows[0].Cells[0].Value = "Entradas y Salidas";

                dgviewPeriodo.Rows.Add(1);
                // At this point the grid has maxpares+1 rows, so renglon_todos is the index of the
                // first event row about to be added.
                renglon_todos = maxpares + 1;

                // maxpares is reused as the largest event count of any day, again at least 1.
                maxpares = 1;

                for (int i = 0; i < c.periodo.DayList.Count; i++)
                {
                    if (c.periodo.DayList[i].EventList.Count > maxpares)
                        maxpares = c.periodo.DayList[i].EventList.Count;
                }

                dgviewPeriodo.Rows.Add(maxpares);
                dgviewPeriodo.Rows[renglon_todos].Cells[0].Value = "Todos los eventos";

                dgviewPeriodo.Rows.Add(1);
                // renglon_cabecera2 equals the current row count, so the three summary rows are
                // the next three rows added below.
                renglon_cabecera2 = renglon_todos + maxpares + 1;

                int renglon_horas = renglon_cabecera2;
                int renglon_entradas = renglon_cabecera2 + 1;
                int renglon_salidas = renglon_cabecera2 + 2;

                dgviewPeriodo.Rows.Add(1);
                dgviewPeriodo.Rows.Add(1);
                dgviewPeriodo.Rows.Add(1);

                dgviewPeriodo.Rows[renglon_horas].Cells[0].Value = "Horas dentro";
                dgviewPeriodo.Rows[renglon_entradas].Cells[0].Value = "Cuenta de entradas";
                dgviewPeriodo.Rows[renglon_salidas].Cells[0].Value = "Cuenta de salidas";

                for (int i = 0; i < c.periodo.DayList.Count; i++)
                {
                    // The day's hours are the sum of TotalHours over all of its pairs, as each
                    // pair reports it, including pairs shown as having no exit.
                    double horasdia = 0;

                    for (int p = 0; p < c.periodo.DayList[i].TimePairList.Count; p++)
                    {
                        if (p < c.periodo.DayList[i].TimePairList.Count)
                        {
                            horasdia += c.periodo.DayList[i].TimePairList[p].TotalHours;

                            // Pairs with a valid exit show "entry --> exit (N.NNhrs)"; pairs
                            // without one show the entry time marked SIN SALIDA.
                            if (c.periodo.DayList[i].TimePairList[p].ExitOk)
                            {
                                dgviewPeriodo.Rows[p].Cells[i + 1].Value
                                    = c.periodo.DayList[i].TimePairList[p].Entry.ToShortTimeString()
                                    + " --> "
                                    + c.periodo.DayList[i].TimePairList[p].Exit.ToShortTimeString()
                                    + " (" + c.periodo.DayList[i].TimePairList[p].TotalHours.ToString("N2") + "hrs)";
                            }
                            else
                            {
                                dgviewPeriodo.Rows[p].Cells[i + 1].Value = c.periodo.DayList[i].TimePairList[p].Entry.ToShortTimeString() + " (SIN SALIDA)";
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                    dgviewPeriodo.Rows[renglon_horas].Cells[i + 1].Value = horasdia.ToString("N2");
                }

                for (int i = 0; i < c.periodo.DayList.Count; i++)
                {
                    int cuentaentradas = 0;
                    int cuentasalidas = 0;

                    for (int p = 0; p < c.periodo.DayList[i].EventList.Count; p++)
                    {
                        // Event rows are offset by renglon_todos so they sit below the pair block
                        // and its blank separator.
                        dgviewPeriodo.Rows[p + renglon_todos].Cells[i + 1].Value
                            = c.periodo.DayList[i].EventList[p].EventTime.ToShortTimeString() + " - " + c.periodo.DayList[i].EventList[p].EventTypeString;

                        // Only access-entry and access-exit events are counted; other event types
                        // are listed but add to neither count.
                        switch (c.periodo.DayList[i].EventList[p].EventType)
                        {
                            case CEvent.TipoEventoAcceso.accesoEntrada:
                                cuentaentradas++;
                                break;
                            case CEvent.TipoEventoAcceso.accesoSalida:
                                cuentasalidas++;
                                break;
                        }
                    }

                    dgviewPeriodo.Rows[renglon_entradas].Cells[i + 1].Value = cuentaentradas.ToString();
                    dgviewPeriodo.Rows[renglon_salidas].Cells[i + 1].Value = cuentasalidas.ToString();
                }
            }
        }

        private void comboPersonal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both an entry and an exit reader list must be non-empty to use the two-reader
            // layout; otherwise the single-reader layout is drawn.
            if (list_ent.Count > 0 && list_sal.Count > 0)
                ActualizarPersonalSeleccionado_2Lectoras();
            else
                ActualizarPersonalSeleccionado();

        }



        private void dtFecha1_ValueChanged(object sender, EventArgs e)
        {
            // FECHA_INICIAL follows the picker, including changes made by ActualizarTipoRango. It
            // is used for print titles, the worker's start time and the date saved on close.
            FECHA_INICIAL = dtFecha1.Value;
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void chkLimpiarPrimero_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The log is cleared first, so the written file contains only the output produced by
            // this pass.
            chkLimpiarPrimero.Checked = false;
            textBox1.Clear();

            // Selecting each index in turn fires comboPersonal_SelectedIndexChanged, which redraws
            // the per-employee grid once for every employee.
            for (int i = 0; i < comboPersonal.Items.Count; i++)
            {
                comboPersonal.SelectedIndex = i;
                btnConsultar_Click(sender, e);
            }

            // The suggested name follows the pattern "puntualidad yyyy-MM-dd.csv", using the start
            // picker's date.
            saveFileDialog1.FileName = "puntualidad " + dtFecha1.Value.ToString("yyyy-MM-dd") + ".csv";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // What is saved is the text of the messages log, not a grid.
                System.IO.File.WriteAllText(saveFileDialog1.FileName, textBox1.Text);
            }

        }

        /// <summary>
        /// Prepara las columnas de la tabla por empleado para el caso de lectoras de entrada y salida:
        /// una columna de títulos, una columna por día y una columna final vacía.
        /// </summary>
        private bool LimpiarTablaResumen_2Lectoras()
        {
            // Day headers come from the first employee's period, so all employees are assumed to
            // share the same day list. EmpList must hold at least one employee, because [0] is
            // read without a count check here.
            dgviewPeriodo.Rows.Clear();
            dgviewPeriodo.Columns.Clear();

            if (ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count > 0)
            {
                // The title column is gray and right-aligned; it receives the block labels written
                // by ActualizarPersonalSeleccionado_2Lectoras.
                dgviewPeriodo.Columns.Add("colTitulo", "");
                dgviewPeriodo.Columns[dgviewPeriodo.Columns.Count - 1].AutoSizeMode =
                    DataGridViewAutoSizeColumnMode.AllCells;
                dgviewPeriodo.Columns[dgviewPeriodo.Columns.Count - 1].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleRight;
                dgviewPeriodo.Columns[dgviewPeriodo.Columns.Count - 1].DefaultCellStyle.BackColor =
                    Color.LightGray;

                for (int i = 0; i < ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count; i++)
                {
                    // Each header is the full weekday name, a line break and dd/MM/yyyy, using the
                    // current culture's day name.
                    string Nombre = ClassOnGuardEnvironment.EmpList[0].periodo.DayList[i].Date.ToString("dddd")
                        + "\n" + ClassOnGuardEnvironment.EmpList[0].periodo.DayList[i].Date.ToString("dd/MM/yyyy");

                    dgviewPeriodo.Columns.Add("col" + i.ToString(), Nombre);
                    dgviewPeriodo.Columns[dgviewPeriodo.Columns.Count - 1].AutoSizeMode =
                        DataGridViewAutoSizeColumnMode.AllCells;
                    dgviewPeriodo.Columns[dgviewPeriodo.Columns.Count - 1].DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;
                }

                // A trailing empty column follows the day columns; for 7 days its name is col7.
                dgviewPeriodo.Columns.Add("col" +
                    ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count.ToString(), "");

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Prepara las columnas de la tabla por empleado para el caso de una sola lectora:
        /// una columna de entrada y una de salida por día, y una columna final vacía.
        /// </summary>
        private bool LimpiarTablaResumen()
        {
            // With no employees, false is returned before clearing, so the grid keeps its last
            // contents.
            if (ClassOnGuardEnvironment.EmpList.Count < 1)
                return false;

            dgviewPeriodo.Rows.Clear();
            dgviewPeriodo.Columns.Clear();

            if (ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count > 0)
            {
                for (int i = 0; i < ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count; i++)
                {

                    string Nombre = ClassOnGuardEnvironment.EmpList[0].periodo.DayList[i].Date.ToString("dddd")
                        + "\n" + ClassOnGuardEnvironment.EmpList[0].periodo.DayList[i].Date.ToString("dd/MM/yyyy");
                    // j = i*2 gives day i the columns col{2i} (Entrada) and col{2i+1} (Salida);
                    // day 3, for example, uses col6 and col7.
                    int j = i * 2;

                    dgviewPeriodo.Columns.Add("col" + j.ToString(), Nombre + "(Entrada)");
                    dgviewPeriodo.Columns[dgviewPeriodo.Columns.Count - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    j++;
                    dgviewPeriodo.Columns.Add("col" + j.ToString(), Nombre + "(Salida)");
                    dgviewPeriodo.Columns[dgviewPeriodo.Columns.Count - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                // A trailing empty right-aligned column closes the layout, as in the two-reader
                // version.
                dgviewPeriodo.Columns.Add("col" + ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count.ToString(), "");
                dgviewPeriodo.Columns[dgviewPeriodo.Columns.Count - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                return true;
            }
            else
                return false;


        }



        private void LlenarConcentrado2Lectoras()
        {

        }


        private struct SColumnaDetalles
        {
            public int indice;
            public string Nombre;
            public string Titulo;
            public string Campo;

            public SColumnaDetalles(int pindice, string pNombre, string pTitulo, string pCampo)
            {
                indice = pindice;
                Nombre = pNombre;
                Titulo = pTitulo;
                Campo = pCampo;
            }
        }

        /// <summary>
        /// This is a class, not a struct, so assigning sumario[d].HorasComedor changes the stored
        /// object in place; a struct read through the List indexer would be a copy, and those
        /// assignments would not compile.
        /// </summary>
        private class SSumario<T>
        {
            public T HorasComedor;
            public T HorasDia;
            public T HorasNetas;

            public SSumario(T hc, T hd, T hn)
            {
                HorasComedor = hc;
                HorasDia = hd;
                HorasNetas = hn;
            }
        }

        /// <summary>
        /// Llena la tabla concentrado, para el caso de una sola lectora
        /// </summary>
        private void LlenarConcentrado(int dep)
        {
            dgvConcentrado.Rows.Clear();
            dgvConcentrado.Columns.Clear();

            // The day count of the first employee sets the day columns and the number of SSumario
            // slots. Every employee is read with the same day indexes.
            if (ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count > 0)
            {
                // There is one SSumario per day, reused for every employee. All three fields are
                // reassigned on each pass, so nothing carries over from the previous employee.
                List<SSumario<TimeSpan>> sumario = new List<SSumario<TimeSpan>>(ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count); //Para acumular las horas totales del día

                for (int d = 0; d < ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count; d++)
                {
                    sumario.Add(new SSumario<TimeSpan>(TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(0)));
                }

                // There are four fixed columns, then one per day (English DayOfWeek name plus day
                // of month, such as "Monday 5"), then Totales. Day p is at column p+4, and Totales
                // is at column DayList.Count+4.
                dgvConcentrado.Columns.Add("colNumero", "Numero");
                dgvConcentrado.Columns.Add("colNombre", "Nombre");
                dgvConcentrado.Columns.Add("colApellido", "Apellido");
                dgvConcentrado.Columns.Add("colEventos", "Evento");

                for (int i = 0; i < ClassOnGuardEnvironment.EmpList[0].periodo.DayList.Count; i++)
                {
                    string titulocolumna = ClassOnGuardEnvironment.EmpList[0].periodo.DayList[i].Date.DayOfWeek.ToString()
                        + " " + ClassOnGuardEnvironment.EmpList[0].periodo.DayList[i].Date.Day.ToString();
                    dgvConcentrado.Columns.Add("colDia" + i.ToString(), titulocolumna);
                }
                dgvConcentrado.Columns.Add("colTotales", "Totales");

                //--- llenamos la matriz por checadas

                int renglon;
                // The four labels name TimeList positions 0 to 3 in order; a day with fewer times
                // leaves the later rows empty.
                string[] tipos = { "Entrada", "Entrada Comida", "Salida Comida", "Salida" };
                int t;
                CEmployee e;
                int p;

                for (int c = 0; c < ClassOnGuardEnvironment.EmpList.Count; c++)
                {
                    e = ClassOnGuardEnvironment.EmpList[c];

                    TimeSpan horas_del_empleado = TimeSpan.FromSeconds(0);

                    // sumario.Count comes from the first employee, so each employee must have at
                    // least as many days, or DayList[d] throws.
                    for (int d = 0; d < sumario.Count; d++)
                    {
                        // Dining time is TimeList[2] minus TimeList[1], and the span is
                        // TimeList[3] minus TimeList[0]. For 08:00, 13:00, 14:00 and 17:30 this
                        // gives 1 hour dining and 9.5 hours span, so net is 8.5 hours.
                        if (e.periodo.DayList[d].TimeList.Count > 2)
                        {
                            sumario[d].HorasComedor = e.periodo.DayList[d].TimeList[2] - e.periodo.DayList[d].TimeList[1];
                        }
                        else sumario[d].HorasComedor = TimeSpan.FromSeconds(0);


                        if (e.periodo.DayList[d].TimeList.Count > 3)
                        {
                            sumario[d].HorasDia = e.periodo.DayList[d].TimeList[3] - e.periodo.DayList[d].TimeList[0];
                        }
                        else sumario[d].HorasDia = TimeSpan.FromSeconds(0);



                        // Net hours are clamped at zero. With only three times, the span stays 0,
                        // which is not greater than the dining time, so net is 0 even when dining
                        // time was computed.
                        if (sumario[d].HorasDia > sumario[d].HorasComedor)
                        {
                            sumario[d].HorasNetas = sumario[d].HorasDia - sumario[d].HorasComedor;
                        }
                        else sumario[d].HorasNetas = TimeSpan.FromSeconds(0);

                        horas_del_empleado += sumario[d].HorasNetas;
                    }


                    // Four rows per employee, one for each time position. A cell is filled only
                    // when that day has at least t+1 times.
                    for (t = 0; t < 4; t++)
                    {
                        renglon = dgvConcentrado.Rows.Add();
                        dgvConcentrado.Rows[renglon].Cells[0].Value = e.empid;
                        dgvConcentrado.Rows[renglon].Cells[1].Value = e.firstname;
                        dgvConcentrado.Rows[renglon].Cells[2].Value = e.lastname;
                        dgvConcentrado.Rows[renglon].Cells[3].Value = tipos[t];

                        for (p = 0; p < e.periodo.DayList.Count; p++)
                        {
                            if (t < e.periodo.DayList[p].TimeList.Count)
                            {
                                dgvConcentrado.Rows[renglon].Cells[p + 4].Value = e.periodo.DayList[p].TimeList[t].ToShortTimeString();
                            }
                        }
                    }

                    /*------- horas totales del día por persona */

                    renglon = dgvConcentrado.Rows.Add();
                    dgvConcentrado.Rows[renglon].Cells[0].Value = e.empid;
                    dgvConcentrado.Rows[renglon].Cells[1].Value = e.firstname;
                    dgvConcentrado.Rows[renglon].Cells[2].Value = e.lastname;
                    dgvConcentrado.Rows[renglon].Cells[3].Value = "*Horas Totales";

                    for (p = 0; p < e.periodo.DayList.Count; p++)
                    {
                        // These values are TimeSpan.TotalHours doubles, so 9h30m is written as
                        // 9.5.
                        dgvConcentrado.Rows[renglon].Cells[p + 4].Value = sumario[p].HorasDia.TotalHours;
                    }

                    /*------- horas COMEDOR del día por persona */

                    renglon = dgvConcentrado.Rows.Add();
                    dgvConcentrado.Rows[renglon].Cells[0].Value = e.empid;
                    dgvConcentrado.Rows[renglon].Cells[1].Value = e.firstname;
                    dgvConcentrado.Rows[renglon].Cells[2].Value = e.lastname;
                    dgvConcentrado.Rows[renglon].Cells[3].Value = "*Horas Comedor";

                    for (p = 0; p < e.periodo.DayList.Count; p++)
                    {
                        dgvConcentrado.Rows[renglon].Cells[p + 4].Value = sumario[p].HorasComedor.TotalHours;
                    }

                    /*------- horas NETASTotales del día por persona */

                    renglon = dgvConcentrado.Rows.Add();
                    dgvConcentrado.Rows[renglon].Cells[0].Value = e.empid;
                    dgvConcentrado.Rows[renglon].Cells[1].Value = e.firstname;
                    dgvConcentrado.Rows[renglon].Cells[2].Value = e.lastname;
                    dgvConcentrado.Rows[renglon].Cells[3].Value = "*Horas Netas";

                    for (p = 0; p < e.periodo.DayList.Count; p++)
                    {
                        dgvConcentrado.Rows[renglon].Cells[p + 4].Value = sumario[p].HorasNetas.TotalHours;
                    }

                    // Only the net-hours row gets the employee's period total, in the last column.
                    // Each employee therefore takes 4+3 rows plus the blank row below.
                    dgvConcentrado.Rows[renglon].Cells[sumario.Count + 4].Value = horas_del_empleado.TotalHours;

                    // renglón en blanco.
                    renglon = dgvConcentrado.Rows.Add();
                }
            }
            else
            {
                // With no days the grid stays cleared and only a log line is written.
                Wln("Error: No hay datos.");
                return;
            }
        }

        /// <summary>
        /// Inicia en segundo plano la carga de eventos para el caso de lectoras de entrada y salida.
        /// </summary>
        private void ActualizarCon2Lectoras_Inicio()
        {
            try
            {
                // RunWorkerAsync throws InvalidOperationException on a busy worker, so a second
                // request is refused with a message instead.
                if (backgroundWorker1.IsBusy)
                {
                    MessageBox.Show("La actualización ya está en proceso");
                    return;
                }

                // Both an entry and an exit reader are required before the worker is started.
                if (list_ent.Count < 1 || list_sal.Count < 1)
                {
                    MessageBox.Show("No hay suficientes lectoras seleccionadas, vaya a opciones y configure lectoras de entrada y salida.");
                    return;
                }

                Wln(list_ent.Count.ToString() + " lectoras de entrada.");
                Wln(list_sal.Count.ToString() + " lectoras de salida.");

                // While the worker runs, the cancel link is shown and both refresh commands are
                // disabled; RunWorkerCompleted, or the catch below, restores them.
                lblCancelar.Visible = true;
                btnActualizar.Enabled = false;
                actualizarReporteToolStripMenuItem.Enabled = false;


                DateTime start = FECHA_INICIAL;
                DateTime end = FECHA_FINAL;
                // One day minus one millisecond makes the end inclusive: a final date at midnight
                // of day D becomes D 23:59:59.999.
                end = end.AddDays(1);
                end = end.AddMilliseconds(-1);

                // The employee list is reloaded with the current filters on the UI thread before
                // the worker starts, so the background filtering works on the fresh EmpList.
                ClassOnGuardEnvironment.CargarListaEmpleados(Properties.Settings.Default.filtrar_ssno_vacios,
                            Properties.Settings.Default.id_dept,
                            Properties.Settings.Default.id_division,
                            Properties.Settings.Default.id_location,
                            Properties.Settings.Default.id_building);

                //--------------------------------- leer desde background worker ------------------

                CArgumentoFiltro arg = new CArgumentoFiltro();


                arg.HoraIni = start;
                arg.HoraFin = end;
                arg.lectoras_entrada = list_ent;
                arg.lectoras_salida = list_sal;

                // arg reaches the DoWork handler as DoWorkEventArgs.Argument. This method returns
                // at once, and the results arrive later through RunWorkerCompleted.
                backgroundWorker1.RunWorkerAsync(arg);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al actualizar: " + ex.Message);
                // Nothing was started, so Actualizar is offered again.
                lblCancelar.Visible = false;
                btnActualizar.Enabled = true;
                actualizarReporteToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Termina la actualización con lectoras de entrada y salida al acabar la carga en segundo plano
        /// y llena el resumen en pantalla.
        /// </summary>
        private void ActualizarCon2Lectoras_Fin()
        {
            // This runs only from RunWorkerCompleted, after a run that ended without error or
            // cancellation and counted at least one event.
            LlenarConcentrado2Lectoras();


            Wln("Actualización terminada " + System.DateTime.Now.ToString());
            // The configuration box is refreshed now so it shows the new event count and date
            // range.
            MostarConfiguracion();

            if (ClassOnGuardEnvironment.EmpList.Count < 1)
                return;



            // The grid is hidden before LlenarResumen2Lectoras rebuilds it; that method makes it
            // visible again when it finishes.
            dgResumen2.Visible = false;
            LlenarResumen2Lectoras();
        }

        /// <summary>
        /// Llena la tabla concentrado, para el caso de una sola lectora
        /// </summary>
        private void ActualizarConUnaSolaLectora()
        {
            DateTime start = dtFecha1.Value;
            DateTime end;

            int idepartamento;



            // The end is made inclusive the same way as in the two-reader path: the final day plus
            // one day minus one millisecond.
            DateTime end_tmp = dtFecha2.Value;
            end_tmp = end_tmp.AddDays(1);
            end = end_tmp.AddMilliseconds(-1);

            // The options combos list ReaderList in its own order, so SelectedIndex indexes
            // ReaderList directly. A missing entry or exit reader stops the load with a message.
            if (frmOpciones.comboLectoraEntrada.SelectedIndex >= 0)
            {
                readerid = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraEntrada.SelectedIndex].readerid;
                readerdesc = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraEntrada.SelectedIndex].readerdesc;
                panelid = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraEntrada.SelectedIndex].panelid;

                Wln("Lectora seleccionada: " + readerdesc + " (id=" + readerid.ToString()
                                + ", panel=" + panelid.ToString() + ")");
            }

            else
            {
                Wln("No hay lectora seleccionada.");
                MessageBox.Show("Seleccione una lectora.");
                return;
            }

            if (frmOpciones.comboLectoraSalida.SelectedIndex >= 0)
            {
                readerid_s = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraSalida.SelectedIndex].readerid;
                readerdesc_s = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraSalida.SelectedIndex].readerdesc;
                panelid_s = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraSalida.SelectedIndex].panelid;

                Wln("Lectora de salida seleccionada: " + readerdesc_s + " (id=" + readerid_s.ToString()
                                + ", panel=" + panelid_s.ToString() + ")");
            }

            else
            {
                Wln("No hay lectora de salida seleccionada.");
                MessageBox.Show("Seleccione una lectora de salida.");
                return;
            }

            try
            {
                // -1 means no department is selected; both -1 and 0 are later treated as "all
                // departments".
                idepartamento = -1;
                if (frmOpciones.comboDepartamento.SelectedIndex >= 0)
                {
                    idepartamento = ClassOnGuardEnvironment.DeptList[frmOpciones.comboDepartamento.SelectedIndex].id;
                }

                // Only the entry reader's ids and the department are passed to FiltrarEventos,
                // which refills the employee data used below.
                ClassOnGuardEnvironment.FiltrarEventos(start, end, readerid, panelid, idepartamento);

                comboPersonal.Items.Clear();
                for (int i = 0; i < ClassOnGuardEnvironment.EmpList.Count; i++)
                {
                    // The employee combo keeps the employees of the chosen department, or all of
                    // them when the value is -1 or 0.
                    if (ClassOnGuardEnvironment.EmpList[i].intdept == idepartamento
                        || idepartamento == -1 || idepartamento == 0)
                    {

                        comboPersonal.Items.Add(ClassOnGuardEnvironment.EmpList[i]);
                    }
                }


                Wln("Fecha inicial: " + start.ToLongDateString() + " " + start.ToLongTimeString());
                Wln("Fecha final: " + end.ToLongDateString() + " " + end.ToLongTimeString());

                dataGridView2.Rows.Clear();

                for (int i = 0; i < ClassOnGuardEnvironment.EmpList.Count; i++)
                {
                    if (ClassOnGuardEnvironment.EmpList[i].intdept == idepartamento
                      || idepartamento == 0
                      || idepartamento == -1)
                    {
                        // Seven values are given for the eight designer columns, so the last
                        // column (Resumen) stays empty.
                        dataGridView2.Rows.Add(
                                                ClassOnGuardEnvironment.EmpList[i].empid,
                                                ClassOnGuardEnvironment.EmpList[i].FULLNAME,
                                                ClassOnGuardEnvironment.EmpList[i].dept.ToString(),
                                                ClassOnGuardEnvironment.EmpList[i].division.ToString(),
                                                ClassOnGuardEnvironment.EmpList[i].building.ToString(),
                                                ClassOnGuardEnvironment.EmpList[i].location.ToString(),
                                                ClassOnGuardEnvironment.EmpList[i].entradas.Count.ToString() + " checadas"
                                                );
                    }
                }


                if (comboPersonal.SelectedIndex >= 0)
                {
                    ActualizarPersonalSeleccionado();
                }


                // dgvConcentrado is rebuilt from all loaded employees; the department value is
                // passed as an argument.
                LlenarConcentrado(idepartamento);


                if (ClassOnGuardEnvironment.NoExisten.Count > 0)
                {
                    // NoExisten entries collected during filtering are only logged to the messages
                    // tab.
                    for (int i = 0; i < ClassOnGuardEnvironment.NoExisten.Count; i++)
                    {
                        Wln("No existe: " + ClassOnGuardEnvironment.NoExisten[i].ToString());
                    }
                }
            }

            catch (SqlException ex)
            {
                Wln(ex.Message);
                MessageBox.Show("Error SQL: " + ex.Message);
            }

            catch (ArgumentOutOfRangeException ex)
            {
                Wln(ex.Message);
                MessageBox.Show("Error: " + ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show("Operación inválida: " + ex.Message);
            }



        }



        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            dgvConcentrado.SelectAll();
            // With true, the data object stays on the clipboard after the application exits.
            Clipboard.SetDataObject(dgvConcentrado.SelectedRows, true);
        }

        private void comboPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void EjecutarSQL(string comando, DataGridView DGV)
        {
            SqlDataReader reader = null;
            try
            {
                // The command text is trimmed and handed to EjecutarComando. The grid is cleared
                // only after the call returns, so a failing command leaves the previous results
                // visible.
                reader = ClassOnGuardEnvironment.EjecutarComando(comando.Trim());

                DGV.Rows.Clear();
                DGV.Columns.Clear();

                // Columns are named col0, col1 and so on, with the result set's field names as
                // headers.
                for (int c = 0; c < reader.FieldCount; c++)
                    DGV.Columns.Add("col" + c.ToString(), reader.GetName(c));

                // r advances together with Rows.Add, so Rows[r] is the row just added. This holds
                // only while the grid has no new-row placeholder, as is true for dgSQL.
                for (int r = 0; reader.Read(); r++)
                {
                    DGV.Rows.Add();
                    for (int c = 0; c < reader.FieldCount; c++)
                    {
                        DGV.Rows[r].Cells[c].Value = reader.GetValue(c).ToString();
                    }
                }
                // The reader is closed here on success and again in finally; closing an already
                // closed SqlDataReader has no further effect.
                reader.Close();
            }
            catch (SqlException ex)
            {
                MessageBox.Show("Error SQL: " + ex.Message, "Error SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Excepcion no controlada: " + ex.Message);

            }
            finally
            {
                if (reader != null) reader.Close();
            }

        }

        private void btnEjecutarSQL_Click(object sender, EventArgs e)
        {
            SqlDataReader reader = null;
            try
            {
                // Same steps as EjecutarSQL, applied to the text of txtSQL and the grid dgSQL on
                // the SQL tab.
                reader = ClassOnGuardEnvironment.EjecutarComando(txtSQL.Text.Trim());

                dgSQL.Rows.Clear();
                dgSQL.Columns.Clear();

                for (int c = 0; c < reader.FieldCount; c++)
                    dgSQL.Columns.Add("col" + c.ToString(), reader.GetName(c));

                for (int r = 0; reader.Read(); r++)
                {
                    dgSQL.Rows.Add();
                    for (int c = 0; c < reader.FieldCount; c++)
                    {
                        // Every value is stored as text; database nulls (DBNull) become empty
                        // strings.
                        dgSQL.Rows[r].Cells[c].Value = reader.GetValue(c).ToString();
                    }
                }
                reader.Close();
            }
            catch (SqlException ex)
            {
                MessageBox.Show("Error SQL: " + ex.Message, "Error SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Excepcion no controlada: " + ex.Message);

            }
            finally
            {
                if (reader != null) reader.Close();
            }

        }

        private void dtFecha2_ValueChanged(object sender, EventArgs e)
        {
            // FECHA_FINAL follows the end picker, in the same way as FECHA_INICIAL.
            FECHA_FINAL = dtFecha2.Value;
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
        }

        private void comboLectora_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The grid printed depends on the selected tab: the summary tab prints dgResumen2
            // through printDocument1, and the per-employee tab prints dgviewPeriodo through
            // printDocument2. Other tabs do nothing.
            switch (tabControl1.SelectedIndex)
            {
                case index_tabHorasTotales:
                    printPreviewDialog1.Document = printDocument1;
                    printDialog1.Document = printDocument1;

                    if (printDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // Print raises BeginPrint once, then PrintPage repeatedly until a handler
                        // sets HasMorePages to false.
                        printDocument1.Print();
                    }

                    break;
                case index_tabPorPersona:

                    printPreviewDialog1.Document = printDocument2;
                    printDialog1.Document = printDocument2;

                    if (printDialog1.ShowDialog() == DialogResult.OK)
                    {
                        printDocument2.Print();
                    }

                    break;
            }

        }

        /// <summary>
        /// Renglon donde se va a comenzar a imprimir
        /// </summary>
        private int renglon_imprimir;
        /// <summary>
        /// A new instance is created in each BeginPrint handler, using the printer page bounds and
        /// the fonts set there.
        /// </summary>
        private CImprimirReporte reporte;


        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // ImprimirDataGridView prints from renglon_imprimir and returns the next row still to
            // print; the title shows the stored date range.
            renglon_imprimir =
                    reporte.ImprimirDataGridView(
                    e.Graphics,
                    dgResumen2,
                    renglon_imprimir,
                    true,
                    "Reporte de Asistencia de " + FECHA_INICIAL.ToShortDateString() + " a " + FECHA_FINAL.ToShortDateString(),
                    "Impreso: " + System.DateTime.Now.ToString(),
                    "Reporte de asistencia");

            // The next page is requested while rows remain. For a 120-row grid, a return of 50
            // asks for another page; a return of 120 ends the job.
            e.HasMorePages = (renglon_imprimir <= dgResumen2.Rows.Count - 1);
        }

        private void btnConfiguracionDeRed_Click(object sender, EventArgs e)
        {
            // The login dialog is shown again and, on OK, the connection is reopened, which
            // refills the combos and reader lists with the new data.
            if (frmLogin.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    AbrirConexion(false);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            else
            {
            }
        }

        private void btnConfigurar_Click(object sender, EventArgs e)
        {
            if (frmOpciones.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Cleared combos give -1 for both the panel id and the reader id. That value
                    // is saved below, so no reader matches on the next connect.
                    if (frmOpciones.comboLectoraEntrada.SelectedIndex >= 0)
                    {
                        readerid = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraEntrada.SelectedIndex].readerid;
                        panelid = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraEntrada.SelectedIndex].panelid;
                    }
                    else
                    {
                        readerid = -1;
                        panelid = -1;
                    }

                    if (frmOpciones.comboLectoraSalida.SelectedIndex >= 0)
                    {
                        readerid_s = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraSalida.SelectedIndex].readerid;
                        panelid_s = ClassOnGuardEnvironment.ReaderList[frmOpciones.comboLectoraSalida.SelectedIndex].panelid;
                    }
                    else
                    {
                        readerid_s = -1;
                        panelid_s = -1;
                    }

                    // A StringCollection setting can be null when it has never been saved, so it
                    // is created here instead of cleared.
                    if (Properties.Settings.Default.lectoras_entrada == null)
                    {
                        Properties.Settings.Default.lectoras_entrada
                            = new System.Collections.Specialized.StringCollection();
                    }
                    else
                    {
                        Properties.Settings.Default.lectoras_entrada.Clear();
                    }

                    if (Properties.Settings.Default.lectoras_salida == null)
                    {
                        Properties.Settings.Default.lectoras_salida
                            = new System.Collections.Specialized.StringCollection();
                    }
                    else
                    {
                        Properties.Settings.Default.lectoras_salida.Clear();
                    }

                    list_ent.Clear();
                    list_sal.Clear();
                    // Each reader is saved as "panel,reader", the format LectoraSeleccionada
                    // parses, and list_ent and list_sal are rebuilt from the dialog's list boxes
                    // at the same time.
                    for (int i = 0; i < frmOpciones.listLectorasEntrada.Items.Count; i++)
                    {
                        Properties.Settings.Default.lectoras_entrada.Add((frmOpciones.listLectorasEntrada.Items[i] as CReader).panelid.ToString()
                            + "," + (frmOpciones.listLectorasEntrada.Items[i] as CReader).readerid.ToString());
                        list_ent.Add((frmOpciones.listLectorasEntrada.Items[i] as CReader));
                    }
                    for (int i = 0; i < frmOpciones.listLectorasSalida.Items.Count; i++)
                    {
                        Properties.Settings.Default.lectoras_salida.Add((frmOpciones.listLectorasSalida.Items[i] as CReader).panelid.ToString()
                            + "," + (frmOpciones.listLectorasSalida.Items[i] as CReader).readerid.ToString());
                        list_sal.Add((frmOpciones.listLectorasSalida.Items[i] as CReader));
                    }

                    Properties.Settings.Default.readerid = readerid;
                    Properties.Settings.Default.panelid = panelid;
                    Properties.Settings.Default.readerid_s = readerid_s;
                    Properties.Settings.Default.panelid_s = panelid_s;
                    // The settings are saved and reloaded before the summary and employee combo
                    // are refreshed.
                    Properties.Settings.Default.Save();
                    Properties.Settings.Default.Reload();
                    MostarConfiguracion();
                    LlenarComboPersonal();
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // Only ArgumentOutOfRangeException, from indexing ReaderList, is caught here.
                    MessageBox.Show("Error: " + ex.Message);
                }

            }
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void estasemanaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // All five range items share this handler, and their Tag strings hold the codes 0 to
            // 4. The week-move handlers also call it with the "otro" item as sender.
            tipoRango = int.Parse((sender as ToolStripMenuItem).Tag.ToString());

            // All items are unchecked first, so only the item that was clicked ends up checked.
            foreach (var item in btnFechasLista.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                    (item as ToolStripMenuItem).Checked = false;
            }

            (sender as ToolStripMenuItem).Checked = true;
            ActualizarTipoRango();

            // Preset ranges refresh at once. The custom range only enables the pickers and waits
            // for the user to refresh.
            if (tipoRango != rangoOtro)
                this.btnActualizar_Click(sender, e);
        }

        private void ActualizarTipoRango()
        {
            // Both pickers are disabled first; only rangoOtro enables them again. Setting Value
            // below raises ValueChanged, which updates FECHA_INICIAL and FECHA_FINAL.
            dtFecha1.Enabled = false;
            dtFecha2.Enabled = false;

            DateTime fecha = DateTime.Today;

            switch (tipoRango)
            {
                // Weeks run Sunday to Saturday here. On a Wednesday the loop steps back 3 days to
                // Sunday and the end is the following Saturday.
                case rangoEstaSemana:
                    //buscamos el domingo anterior

                    while (fecha.DayOfWeek != DayOfWeek.Sunday)
                    {
                        fecha = fecha.AddDays(-1);
                    }

                    dtFecha1.Value = fecha;
                    dtFecha2.Value = fecha.AddDays(6);

                    break;

                case rangoSemanaPasada:
                    //buscamos el domingo anterior
                    while (fecha.DayOfWeek != DayOfWeek.Sunday)
                    {
                        fecha = fecha.AddDays(-1);
                    }

                    // Last week is the current Sunday minus 7 days, again spanning Sunday to
                    // Saturday.
                    fecha = fecha.AddDays(-7);
                    dtFecha1.Value = fecha;
                    dtFecha2.Value = fecha.AddDays(6);

                    break;

                case rangoEsteMes:

                    // The month runs from day 1 to the day before the first of next month, so
                    // February of a non-leap year gives days 1 to 28.
                    fecha = new DateTime(fecha.Year, fecha.Month, 1);
                    dtFecha1.Value = fecha;
                    dtFecha2.Value = fecha.AddMonths(1).AddDays(-1);

                    break;
                case rangoMesPasado:

                    fecha = new DateTime(fecha.Year, fecha.Month, 1);
                    // AddMonths handles the year change, so in January the range becomes December
                    // of the previous year.
                    fecha = fecha.AddMonths(-1);
                    dtFecha1.Value = fecha;
                    dtFecha2.Value = fecha.AddMonths(1).AddDays(-1);

                    break;
                case rangoOtro:

                    dtFecha1.Enabled = true;
                    dtFecha2.Enabled = true;

                    break;

            }

        }

        private void ActualizarTipoRango(int tr)
        {
            // The code is stored first, because the parameterless overload reads tipoRango.
            tipoRango = tr;
            ActualizarTipoRango();
        }

        private void estemesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void elMesPasadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void otroRangoDeFechasToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void btnFechasLista_Click(object sender, EventArgs e)
        {
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The range code and both dates are saved as DateTime.ToBinary values, which
            // CargarConfiguracionFecha reads back with FromBinary on the next connect.
            Properties.Settings.Default.rango = tipoRango;

            Properties.Settings.Default.fecha1 = FECHA_INICIAL.ToBinary();
            Properties.Settings.Default.fecha2 = FECHA_FINAL.ToBinary();


            Properties.Settings.Default.Save();
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            // The toolbar button, the File menu item (F5) and the grid's context menu all end up
            // in Actualizar.
            Actualizar();
        }

        private void Actualizar()
        {
            try
            {
                // EmpList is filled when the connection opens; without employees nothing is
                // loaded.
                if (ClassOnGuardEnvironment.EmpList.Count < 1)
                {
                    MessageBox.Show("No hay tarjetahabientes seleccionados. Actualización terminada.");
                    return;
                }

                Wln("Actualización iniciada " + System.DateTime.Now.ToString() + "...");

                // The stored dates are copied from the pickers, so print titles and the worker use
                // the range shown on screen.
                FECHA_FINAL = dtFecha2.Value;
                FECHA_INICIAL = dtFecha1.Value;

                // The path is chosen by a checkbox on the options form, not by the number of
                // configured readers.
                if (frmOpciones.chkUsarUnaSolaLectora.Checked)
                {
                    ActualizarConUnaSolaLectora();
                    // After the synchronous load, the per-employee grid is reset to the empty
                    // single-reader layout.
                    LimpiarTablaResumen();
                }
                else
                {

                    // The worker is only started here, so the two-reader column layout is prepared
                    // while the data is still loading, and the employee selection that was current
                    // before is put back.
                    int tmpSelectedIndex = comboPersonal.SelectedIndex;
                    ActualizarCon2Lectoras_Inicio();
                    LimpiarTablaResumen_2Lectoras();
                    comboPersonal.SelectedIndex = tmpSelectedIndex;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }

        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Each print or preview run creates a fresh report from the printer's default page
            // bounds and fonts, and restarts at row 0, so a preview followed by a print both start
            // at the top.
            reporte = new CImprimirReporte(
                printDocument1.PrinterSettings.DefaultPageSettings.Bounds.Width,
                printDocument1.PrinterSettings.DefaultPageSettings.Bounds.Height,
                1.5F, 1.5F, 1.5F, 1.5F,
                new Font("Arial", 8));

            reporte.fontHighlight = new Font("Arial", 9, FontStyle.Bold);
            reporte.fontTitle = new Font("Arial", 14, FontStyle.Bold | FontStyle.Italic);
            reporte.fontSubtitle = new Font("Arial", 12, FontStyle.Italic);
            reporte.fontSmall = new Font("Arial", 6);

            renglon_imprimir = 0;
        }

        private void btnVistaPrevia_Click(object sender, EventArgs e)
        {

            // The tab mapping is the same as for printing. The preview opens only if the
            // page-setup dialog returns OK, so its settings apply to the preview.
            switch (tabControl1.SelectedIndex)
            {
                case index_tabHorasTotales:
                    pageSetupDialog1.Document = printDocument1;
                    printPreviewDialog1.Document = printDocument1;

                    if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
                    {
                        printPreviewDialog1.Document = printDocument1;
                        printPreviewDialog1.ShowDialog();
                    }

                    break;
                case index_tabPorPersona:

                    pageSetupDialog1.Document = printDocument2;
                    printPreviewDialog1.Document = printDocument2;

                    if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
                    {
                        printPreviewDialog1.Document = printDocument2;
                        printPreviewDialog1.ShowDialog();

                    }

                    break;
            }
        }

        private void dgResumen2_DoubleClick(object sender, EventArgs e)
        {
            if (dgResumen2.CurrentRow != null)
            {

                // Cell 0 holds emp.empid, written by LlenarResumen2Lectoras. The unboxing cast
                // works only when the stored value is a boxed int, so removing or reordering that
                // column breaks this lookup.
                int aux = (int)dgResumen2.CurrentRow.Cells[0].Value;

                for (int i = 0; i < comboPersonal.Items.Count; i++)
                {
                    CEmployee c = (CEmployee)comboPersonal.Items[i];

                    if (c.empid == aux)
                    {
                        // Selecting the matching employee fires
                        // comboPersonal_SelectedIndexChanged, which fills dgviewPeriodo before the
                        // tab is switched to it.
                        comboPersonal.SelectedIndex = i;
                        tabControl1.SelectedTab = tabPorEmpleado;
                        break;
                    }
                }
            }
        }

        private void printDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Same paging as printDocument1_PrintPage, over dgviewPeriodo, with the selected
            // employee's combo text in the title.
            renglon_imprimir = reporte.ImprimirDataGridView(
                e.Graphics,
                dgviewPeriodo,
                renglon_imprimir,
                true,
                "Persona: " + comboPersonal.Text + "(De " + FECHA_INICIAL.ToShortDateString() +
                    " a " + FECHA_FINAL.ToShortDateString() +")",
                "Impreso: " + System.DateTime.Now.ToString(),
                "Repote de Asistencia");


            e.HasMorePages = (renglon_imprimir <= dgviewPeriodo.Rows.Count - 1);
        }

        private void printDocument2_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Same setup as printDocument1_BeginPrint, sized from printDocument2's page bounds.
            reporte = new CImprimirReporte(
                printDocument2.PrinterSettings.DefaultPageSettings.Bounds.Width,
                printDocument2.PrinterSettings.DefaultPageSettings.Bounds.Height,
                1.5F, 1.5F, 1.5F, 1.5F,
                new Font("Arial", 8));

            reporte.fontHighlight = new Font("Arial", 9, FontStyle.Bold);
            reporte.fontTitle = new Font("Arial", 14, FontStyle.Bold | FontStyle.Italic);
            reporte.fontSubtitle = new Font("Arial", 12, FontStyle.Italic);
            reporte.fontSmall = new Font("Arial", 6);

            renglon_imprimir = 0;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
        }

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {

        }

        private void avanzadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The SQL tab is toggled by the hidden "Avanzado" item (Ctrl+Shift+Alt+F8). It is
            // added at the end, so tab indexes 0 and 1 keep their meaning.
            if (!tabControl1.TabPages.Contains(tabSQL))
            {
                tabControl1.TabPages.Add(tabSQL);
            }
            else
            {
                tabControl1.TabPages.Remove(tabSQL);
            }
        }

        private void verMensajesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The messages tab is toggled in the same way, through the hidden "Ver mensajes" item.
            if (!tabControl1.TabPages.Contains(tabMensajes))
            {
                tabControl1.TabPages.Add(tabMensajes);
            }
            else
            {
                tabControl1.TabPages.Remove(tabMensajes);
            }
        }

        private void moverSemanaAtrásToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calling the range handler with the "otro" item switches to the custom range without
            // refreshing, so the shifted dates are not recomputed from today.
            estasemanaToolStripMenuItem_Click(otroRangoDeFechasToolStripMenuItem, e);
            // Both dates move 7 days and the span keeps its length; a month range moved this way
            // is no longer a calendar month.
            dtFecha1.Value = dtFecha1.Value.AddDays(-7);
            dtFecha2.Value = dtFecha2.Value.AddDays(-7);
            Actualizar();
        }

        private void moverUnaSemanaAdelanteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            estasemanaToolStripMenuItem_Click(otroRangoDeFechasToolStripMenuItem, e);
            // Mirror of the backward move: the custom range is set, both dates move 7 days ahead,
            // and the data is refreshed.
            dtFecha1.Value = dtFecha1.Value.AddDays(+7);
            dtFecha2.Value = dtFecha2.Value.AddDays(+7);
            Actualizar();
        }


        private bool ExportarDataGrid(string archivo, DataGridView dgv, char separador)
        {
            // The writer is closed also when an exception occurs partway through the export.
            StreamWriter writer = null;
            try
            {
                // File.CreateText creates or overwrites the file and writes UTF-8 text.
                writer = File.CreateText(archivo);

                string cadena;

                for (int col = 0; col < dgv.Columns.Count; col++)
                {
                    // Line breaks and tabs become spaces, so each grid row stays on one line and a
                    // tab separator stays unambiguous. A day header with a line break is written
                    // as two words separated by a space.
                    cadena = dgv.Columns[col].HeaderText.Trim();
                    cadena = cadena.Replace('\r', ' ');
                    cadena = cadena.Replace('\n', ' ');
                    cadena = cadena.Replace('\t', ' ');
                    writer.Write(cadena);

                    // The separator goes only between columns, never after the last one.
                    if (col < dgv.Columns.Count - 1)
                        writer.Write(separador);
                }
                writer.WriteLine(); //renglón de cabecera de columnas

                for (int row = 0; row < dgv.Rows.Count; row++)
                {
                    for (int col = 0; col < dgv.Columns.Count; col++)
                    {
                        if (dgv.Rows[row].Cells[col].Value != null)
                        {
                            // FormattedValue applies the column's format, so a cell holding 7.5 in
                            // an "N2" column is written as 7.50 in the current culture. Null cells
                            // become empty fields.
                            cadena = dgv.Rows[row].Cells[col].FormattedValue.ToString().Trim();
                        }
                        else
                        {
                            cadena = "";
                        }

                        cadena = cadena.Replace('\r', ' ');
                        cadena = cadena.Replace('\n', ' ');
                        cadena = cadena.Replace('\t', ' ');
                        writer.Write(cadena);
                        if (col < dgv.Columns.Count - 1)
                            writer.Write(separador);
                    }
                    writer.WriteLine(); //renglón de datos
                }

                writer.Close();
                return true;
            }
            catch (IOException ex)
            {
                // Only IOException is reported here and gives false. Other exceptions, such as
                // access denied, reach the caller's catch.
                MessageBox.Show("Error: " + ex.Message);
                return false;
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }

        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            if (saveFileDialog2.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The summary grid is exported with tabs, whichever tab is selected; rows and
                    // columns removed through the context menu are not in the file.
                    if (ExportarDataGrid(saveFileDialog2.FileName, dgResumen2, '\t'))
                        MessageBox.Show("El archivo ha sido guardado correctamente.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error inesperado: " + ex.Message);
                }
            }
        }

        private void dgResumen2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void eliminarRenglonesDelReporteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectedRows changes after each removal, so the first selected row is taken again
            // until none is left. Rows come back on the next refresh.
            while (dgResumen2.SelectedRows.Count > 0)
            {
                dgResumen2.Rows.Remove(dgResumen2.SelectedRows[0]);
            }
        }

        private void eliminarEstaColumnaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid has no cells; then nothing is hidden.
            if (dgResumen2.CurrentCell != null && !(dgResumen2.CurrentCell.ColumnIndex < 0))
                dgResumen2.Columns.RemoveAt(dgResumen2.CurrentCell.ColumnIndex);
        }

        private bool GenerarUnArchivo(string ruta, int i, int pares)
        {
            // An index outside EmpList returns false, and the caller counts that as a failure.
            if (i > ClassOnGuardEnvironment.EmpList.Count - 1 || i < 0)
                return false;
            else
                return GenerarUnArchivo(ruta, ClassOnGuardEnvironment.EmpList[i], pares);
        }

        /// <summary>
        /// Si el nombre contiene caracteres ilegales, los reemplaza con _
        /// </summary>
        private string LimpiarNombreArchivo(string s)
        {
            // These are the nine characters that Windows does not allow in file names; "A/B:C"
            // becomes "A_B_C". Only the file name is cleaned, not the folder path.
            char[] caracteres_ilegales = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

            for (int i = 0; i < caracteres_ilegales.Length; i++)
            {
                s = s.Replace(caracteres_ilegales[i], '_');
            }

            return s;
        }

        private bool GenerarUnArchivo(string ruta, CEmployee emp, int pares)
        {
            StreamWriter writer;
            string filename = "";

            if (emp == null)
                return false;

            // The pair count is clamped to 1..8; a request for 10 pairs prints 8.
            if (pares < 1) pares = 1;
            if (pares > 8) pares = 8;
            if (emp.periodo.DayList.Count < 1)
                return false;

            DateTime inidate = emp.periodo.DayList[0].Date;
            DateTime findate = emp.periodo.DayList[emp.periodo.DayList.Count - 1].Date;

            // The base name is FULLNAME[ssno]_de_yyyy-MM-dd_a_yyyy-MM-dd.txt. Each optional prefix
            // is prepended, so with all three enabled the result reads division-dept-title-name.
            filename = emp.FULLNAME + "[" + emp.ssno + "]" + "_de_" + inidate.ToString("yyyy-MM-dd")
                + "_a_" + findate.ToString("yyyy-MM-dd") + ".txt";

            if (Properties.Settings.Default.nomarchtitulo)
                filename = emp.title + "-" + filename;

            if (Properties.Settings.Default.nomarchdepartamento)
                filename = emp.dept + "-" + filename;

            if (Properties.Settings.Default.nomarchdivision)
                filename = emp.division + "-" + filename;

            filename = LimpiarNombreArchivo(filename);

            // An existing file is never overwritten; it counts as a failure in
            // GenerarArchivosIndividuales.
            if (File.Exists(ruta + @"\" + filename))
                return false;

            writer = File.CreateText(ruta + @"\" + filename);

            writer.WriteLine("Fecha y hora de reporte: \t" + System.DateTime.Now.ToShortDateString()
                + " " + System.DateTime.Now.ToShortTimeString());
            writer.WriteLine("");


            writer.WriteLine("Clave: \t" + emp.ssno);
            writer.WriteLine("Nombre: \t" + emp.FULLNAME);
            writer.WriteLine("Departamento: \t" + emp.dept);
            writer.WriteLine("");

            writer.WriteLine("\tHago constar que presente mi credencial/huella en la lectora checadora");
            writer.WriteLine("\ta las horas de entrada y salida marcadas, por lo tanto, corresponde");
            writer.WriteLine("\tal registro de mi asistencia durante el período " + inidate.ToShortDateString()
                + " al " + findate.ToShortDateString());
            writer.WriteLine("");
            writer.WriteLine("\tFirma: ____________________________________________________________");
            writer.WriteLine("");

            writer.WriteLine("Resumen del Periodo");

            // The summary line uses the period's own day and attendance counts; absences are days
            // minus attended days, so 7 days with 5 attended gives 2.
            int diasdelperiodo = emp.periodo.DiasTotales;
            int diasasistidos = emp.periodo.DiasAsistidos;
            int diasfaltados = diasdelperiodo - diasasistidos;

            writer.WriteLine("Dias del periodo:\t" + diasdelperiodo
                            + "\tAsistencias:\t" + diasasistidos
                            + "\tFaltas:\t" + diasfaltados);

            writer.WriteLine("Horas totales:\t" + emp.periodo.HorasTotales.ToString("0.00"));
            writer.WriteLine("");

            //       P a r    1                P a r    2   
            writer.Write("           \t     ");
            // The header row labels each pair column group, followed by the total-hours heading.
            for (int i = 1; i <= pares; i++)
            {
                writer.Write("\tP a r   " + (i).ToString() + "\t         ");
            }
            //               Total
            writer.WriteLine("\tHoras Normales");

            //Fecha      Dia  Entrada  Salida   Entrada  Salida   Horas   
            writer.Write("Fecha      \tDia  ");
            for (int i = 1; i <= pares; i++)
            {
                writer.Write("\tEntrada  \tSalida   ");
            }
            writer.WriteLine("\tTotal \tFaltas");
            writer.WriteLine("");

            double horas = 0;
            
            for (int i = 0; i < emp.periodo.DayList.Count; i++)
            {
                CDay cd = emp.periodo.DayList[i];

                writer.Write(cd.Date.ToShortDateString() + "\t");
                writer.Write(cd.Date.ToString("ddd") + "  \t");

                // firstrow stays true only when no pair was written for the day, which marks the
                // day with FLT below.
                bool firstrow = true;
                for (int p = 0; p < pares; p++)
                {
                    if (p < cd.TimePairList.Count && cd.TimePairList.Count > 0)
                    {
                        firstrow = false;
                        writer.Write(cd.TimePairList[p].Entry.ToShortTimeString() + "\t");
                        if (cd.TimePairList[p].ExitOk)
                        {
                            // A same-day exit prints its time, and an exit on the following date
                            // gets a trailing asterisk; a pair without a valid exit prints XX.
                            if (cd.TimePairList[p].Entry.Date == cd.TimePairList[p].Exit.Date)
                            {   //salida independiente, el mismo día
                                writer.Write(cd.TimePairList[p].Exit.ToShortTimeString() + "\t");
                            }
                            else
                            {   //salida el día siguiente, es una continuación
                                writer.Write(cd.TimePairList[p].Exit.ToShortTimeString() + "*" + "\t");
                            }
                        }
                        else
                        {
                            //sin salida o el día está incompleto
                            writer.Write("   XX    \t");
                        }
                    }
                    else
                    {
                        //ya no hay más entradas o no hubo en este día
                        writer.Write("   NM    \t");
                        // NM is written twice to fill both the entry column and the exit column of
                        // a missing pair.
                        writer.Write("   NM    \t");

                    }

                }

                writer.Write(cd.TotalHours.ToString("0.00") + "\t");
                // The TOTAL line sums the per-day TotalHours written in this loop.
                horas += cd.TotalHours;


                if (firstrow) 
                {
                    writer.Write("FLT");
                    diasfaltados++;
                }
                writer.WriteLine("");
            }

            // The footer draws dashes under each pair group, leaving out the last exit column, and
            // then prints the summed hours.
            writer.Write("-----      \t" + "---" + "  ");
            for (int i = 0; i < pares; i++)
            {
                if (i < pares - 1)
                    writer.Write("\t-------  \t------   ");
                else
                    writer.Write("\t-------  ");
            }
            writer.WriteLine("\tTOTAL:   \t" + horas.ToString("0.00"));

            writer.Close();

            return true;
        }

        private void GenerarArchivosIndividuales(string ruta, int pares)
        {
            int exitos = 0;
            int fallas = 0;
            try
            {
                // An exception, for example from file creation, stops the loop; the message below
                // still reports the successes and failures counted so far.
                for (int i = 0; i < ClassOnGuardEnvironment.EmpList.Count; i++)
                {
                    if (GenerarUnArchivo(ruta, i, pares))
                    {
                        exitos++;
                    }
                    else
                    {
                        fallas++;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
            MessageBox.Show(exitos + " archivos generados correctamente. "
                + fallas + " archivos no se pudieron crear.");
        }

        private void GuardarTodo(int pares)
        {
            // The folder dialog starts at the last export folder, and the chosen folder is saved
            // only after the files are generated.
            folderBrowserDialog1.SelectedPath = Properties.Settings.Default.ruta_exportar;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                GenerarArchivosIndividuales(folderBrowserDialog1.SelectedPath, pares);
                Properties.Settings.Default.ruta_exportar = folderBrowserDialog1.SelectedPath;
                Properties.Settings.Default.Save();
            }
        }

        private void guardarReportesDetalladosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Agrega una línea al txtSQL
        /// </summary>
        private void Escribir(string s)
        {
            // Appends to txtSQL, the query box on the SQL tab, so a dump replaces any query typed
            // there.
            txtSQL.AppendText(s + System.Environment.NewLine);
        }

        /// <summary>
        /// Escribe en txtSQL un volcado detallado de los empleados cargados, sus días, pares de entrada/salida,
        /// eventos y tiempos.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // The query box is cleared, and then each employee's data is written: identity fields,
            // day totals, pairs, events, time list, and raw entry and exit lists.
            txtSQL.Clear();
            Escribir("Volcado de datos:");
            Escribir("");

            Escribir("Empleados Cuenta: " + ClassOnGuardEnvironment.EmpList.Count.ToString());
            Escribir("");

            for (int i = 0; i < ClassOnGuardEnvironment.EmpList.Count; i++)
            {
                Escribir("========================================================================================================");
                Escribir("EMPLEADO:     " + ClassOnGuardEnvironment.EmpList[i].FULLNAME);
                Escribir("EDIFICIO:     " + ClassOnGuardEnvironment.EmpList[i].intbuilding.ToString() + ", " + ClassOnGuardEnvironment.EmpList[i].building);
                Escribir("DEPARTAMENTO: " + ClassOnGuardEnvironment.EmpList[i].intdept.ToString() + ", " + ClassOnGuardEnvironment.EmpList[i].dept);
                Escribir("DIVISION:     " + ClassOnGuardEnvironment.EmpList[i].intdivision.ToString() + ", " + ClassOnGuardEnvironment.EmpList[i].division);
                Escribir("LOCATION:     " + ClassOnGuardEnvironment.EmpList[i].intlocation.ToString() + ", " + ClassOnGuardEnvironment.EmpList[i].location);
                Escribir("ID:           " + ClassOnGuardEnvironment.EmpList[i].empid.ToString());
                Escribir("SEGUNDOS RPL: " + ClassOnGuardEnvironment.EmpList[i].SegundosReplica.ToString());
                Escribir("NUM SEG SOC:  " + ClassOnGuardEnvironment.EmpList[i].ssno);
                Escribir("CRED ACTIV:   " + ClassOnGuardEnvironment.EmpList[i].tiene_credencial_activa.ToString());
                Escribir("DIAS ASIST:   " + ClassOnGuardEnvironment.EmpList[i].DiasAsistidos);
                Escribir("========================================================================================================");
                Escribir("");
                Escribir("*DIAS DEL PERIODO: " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList.Count.ToString());
                Escribir(" Dias Totales:     " + ClassOnGuardEnvironment.EmpList[i].periodo.DiasTotales.ToString());
                Escribir(" Dias Asistidos:     " + ClassOnGuardEnvironment.EmpList[i].periodo.DiasAsistidos.ToString());
                Escribir(" Horas Totales:     " + ClassOnGuardEnvironment.EmpList[i].periodo.HorasTotales.ToString());
                Escribir("-----------------------------------------------------------------------------");

                for (int d = 0; d < ClassOnGuardEnvironment.EmpList[i].periodo.DayList.Count; d++)
                {
                    Escribir("   *FECHA            : " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].Date.ToShortDateString());
                    Escribir("    Horas totales    : " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TotalHours.ToString());
                    Escribir("    TimeListCount    : " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimeList.Count.ToString());
                    Escribir("    TimePairLstCount : " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimePairList.Count.ToString());
                    Escribir("    EventListCount : " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].EventList.Count.ToString());
                    Escribir("    -------------------------------------------------------------------------");
                    Escribir("    PARES ("+ ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimePairList.Count +"):");
                    Escribir("    -------------------------------------------------------------------------");
                    for (int p = 0; p < ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimePairList.Count; p++)
                    {
                        Escribir("     ("+ p +") Día: " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimePairList[p].Day.ToString() +
                            ", Entrada:" + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimePairList[p].Entry.ToString()
                            + ", Salida:" + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimePairList[p].Exit.ToString()
                            + ", Salida Ok?" + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimePairList[p].ExitOk.ToString()
                            + ", Horas:" + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimePairList[p].TotalHours.ToString("0.0000")
                            );
                    }
                    Escribir("");
                    Escribir("    -------------------------------------------------------------------------");
                    Escribir("    LISTA DE EVENTOS (EVENTLIST) (" + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].EventList.Count.ToString() + "):" );
                    Escribir("    -------------------------------------------------------------------------");
                    for (int p = 0; p < ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].EventList.Count; p++)
                    {
                        Escribir("    ("+p+")  Hora: " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].EventList[p].EventTime.ToString()
                          + " Tipo: "   + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].EventList[p].EventTypeString
                          + " Tipo: "   + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].EventList[p].EventTypeInt);
                    }
                    Escribir("");

                    Escribir("    -------------------------------------------------------------------------");
                    Escribir("    LISTA DE TIEMPOS (TIMELIST) ("+ ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimeList.Count +"):");
                    Escribir("    -------------------------------------------------------------------------");
                    for (int t = 0; t < ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimeList.Count; t++)
                    {
                        Escribir("    ("+ t +") " + ClassOnGuardEnvironment.EmpList[i].periodo.DayList[d].TimeList[t].ToString());
                    }
                }

                Escribir("");
                Escribir("* Entradas: " + ClassOnGuardEnvironment.EmpList[i].entradas.Count.ToString());
                Escribir("************");
                for (int t = 0; t < ClassOnGuardEnvironment.EmpList[i].entradas.Count; t++)
                {
                    Escribir("   " + ClassOnGuardEnvironment.EmpList[i].entradas[t].ToShortDateString() + " " + ClassOnGuardEnvironment.EmpList[i].entradas[t].ToShortTimeString());
                }

                Escribir("");
                Escribir("* Salidas: " + ClassOnGuardEnvironment.EmpList[i].salidas.Count.ToString());
                Escribir("************");
                for (int t = 0; t < ClassOnGuardEnvironment.EmpList[i].salidas.Count; t++)
                {
                    Escribir("   " + ClassOnGuardEnvironment.EmpList[i].salidas[t].ToShortDateString() + " " + ClassOnGuardEnvironment.EmpList[i].salidas[t].ToShortTimeString());
                }

                Escribir("******************");
                Escribir("***********");
                Escribir("*****");
                Escribir("**");
                Escribir("*");

            }
        }

        private void guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void paresEntradaSalidaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These handlers fix the pair count at 2, 3, 4 and 5.
            GuardarTodo(2);
        }

        private void paresEntradaSalidaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            GuardarTodo(3);
        }

        private void paresEntradasalidaToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            GuardarTodo(4);
        }

        private void paresEntradasalidaToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            GuardarTodo(5);
        }

        private void guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // The pair count comes from settings and is clamped to 1..8 in GenerarUnArchivo.
            GuardarTodo((int)Properties.Settings.Default.numpares);
        }

        private void pictureBox1_Click_1(object sender, EventArgs e)
        {
            AboutBox1 ab = new AboutBox1();
            ab.ShowDialog();
        }

        private void lblCancelar_Click(object sender, EventArgs e)
        {
            // Cancellation is requested only once; the DoWork code must check CancellationPending
            // for it to take effect, after which RunWorkerCompleted reports "Cancelado" and hides
            // the link.
            if (backgroundWorker1.IsBusy)
            {
                if (!backgroundWorker1.CancellationPending)
                    backgroundWorker1.CancelAsync();
            }
            else
            {
                // If no run is active, the link is only hidden.
                lblCancelar.Visible = false;
            }
        }

        /// <summary>
        /// Llena el resumen de checadas con 2 lectoras distintas.
        /// </summary>
        private void LlenarResumen2Lectoras()
        {
            try
            {
                // The grid stays hidden while columns and rows are rebuilt, so it is not repainted
                // after every change.
                dgResumen2.Visible = false;
                lblEstado.Text = "Creando resumen...";
                lblEstado.Invalidate();
                progressbar1.Value = 50;
                
                // Twelve fixed columns (indexes 0-11) come first, and day columns start at index
                // 12.
                dgResumen2.Rows.Clear();
                dgResumen2.Columns.Clear();
                dgResumen2.Columns.Add("colIDEmpleado", "Clave");
                dgResumen2.Columns.Add("colNumeroEmpleado", "Numero");
                dgResumen2.Columns.Add("colEmpleado", "Empleado");
                dgResumen2.Columns.Add("colTitle", "Título");
                dgResumen2.Columns.Add("colBuilding", "Edificio");
                dgResumen2.Columns.Add("colLocation", "Ubicación");
                dgResumen2.Columns.Add("colDivision", "Division");
                dgResumen2.Columns.Add("colDept", "Departamento");
                dgResumen2.Columns.Add("colDiasPeriodo", "Días del período");
                dgResumen2.Columns.Add("colAsistenciasPeriodo", "Asistencias");
                dgResumen2.Columns.Add("colFaltasPeriodo", "Días no asistidos");
                dgResumen2.Columns.Add("colHorasTrabajadasPeriodo", "Horas trabajadas totales");

                dgResumen2.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgResumen2.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgResumen2.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgResumen2.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgResumen2.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgResumen2.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgResumen2.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgResumen2.Columns[7].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                // The four count and hours columns get a fixed width of 64 instead of autosizing.
                dgResumen2.Columns[8].Width = 64;
                dgResumen2.Columns[9].Width = 64;
                dgResumen2.Columns[10].Width = 64;
                dgResumen2.Columns[11].Width = 64;

                dgResumen2.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dgResumen2.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dgResumen2.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                dgResumen2.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dgResumen2.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dgResumen2.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dgResumen2.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;


                dgResumen2.Columns[11].DefaultCellStyle.Format = "N2";

                // Day columns follow the first employee's DiasTotales and index its DayList, so
                // DiasTotales must not exceed DayList.Count. Holidays get a "(fest)" line and a
                // coral background.
                for (int c = 0; c < ClassOnGuardEnvironment.EmpList[0].periodo.DiasTotales; c++)
                {
                    if (ClassOnGuardEnvironment.EsDiaFestivo(ClassOnGuardEnvironment.EmpList[0].periodo.DayList[c].Date))
                        dgResumen2.Columns.Add("col" + c, ClassOnGuardEnvironment.EmpList[0].periodo.DayList[c].Date.ToString("ddd").ToUpper() 
                            + "\n" + ClassOnGuardEnvironment.EmpList[0].periodo.DayList[c].Date.ToString("dd/MM")
                            + "\n(fest)");
                    else
                        dgResumen2.Columns.Add("col" + c, ClassOnGuardEnvironment.EmpList[0].periodo.DayList[c].Date.ToString("ddd").ToUpper() 
                            + "\n" + ClassOnGuardEnvironment.EmpList[0].periodo.DayList[c].Date.ToString("dd/MM"));

                    // Column 12+c is the day column just added; its hours use N2 formatting and a
                    // 40-pixel minimum width.
                    dgResumen2.Columns[12 + c].DefaultCellStyle.Format = "N2";
                    dgResumen2.Columns[12 + c].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgResumen2.Columns[12 + c].MinimumWidth = 40;
                    dgResumen2.Columns[12 + c].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

                    if (ClassOnGuardEnvironment.EsDiaFestivo(ClassOnGuardEnvironment.EmpList[0].periodo.DayList[c].Date))
                        dgResumen2.Columns[12 + c].DefaultCellStyle.BackColor = Color.LightCoral;
                    else
                        dgResumen2.Columns[12 + c].DefaultCellStyle.BackColor = Color.LightYellow;
                }

                for (int e = 0; e < ClassOnGuardEnvironment.EmpList.Count; e++)
                {
                    CEmployee emp = ClassOnGuardEnvironment.EmpList[e];

                    dgResumen2.Rows.Add();
                    // dgResumen2 has no new-row placeholder (AllowUserToAddRows is false), so the
                    // last row is the one just added.
                    int renglon_actual = dgResumen2.Rows.Count - 1;
                    // Column order is id, ssno, name, title, building, location, division and
                    // department. Cell 0 is read back by the double-click handler.
                    dgResumen2.Rows[renglon_actual].Cells[0].Value = emp.empid;
                    dgResumen2.Rows[renglon_actual].Cells[1].Value = emp.ssno;
                    dgResumen2.Rows[renglon_actual].Cells[2].Value = emp.FULLNAME;
                    dgResumen2.Rows[renglon_actual].Cells[3].Value = emp.title;
                    dgResumen2.Rows[renglon_actual].Cells[4].Value = emp.building;
                    dgResumen2.Rows[renglon_actual].Cells[5].Value = emp.location;
                    dgResumen2.Rows[renglon_actual].Cells[6].Value = emp.division;
                    dgResumen2.Rows[renglon_actual].Cells[7].Value = emp.dept;
                    dgResumen2.Rows[renglon_actual].Cells[8].Value = emp.periodo.DiasTotales;
                    dgResumen2.Rows[renglon_actual].Cells[9].Value = emp.periodo.DiasAsistidos;
                    // Days not attended are total days minus attended days; for 7 and 5 this gives
                    // 2.
                    dgResumen2.Rows[renglon_actual].Cells[10].Value = emp.periodo.DiasTotales - emp.periodo.DiasAsistidos;
                    dgResumen2.Rows[renglon_actual].Cells[11].Value = emp.periodo.HorasTotales;

                    for (int c = 0; c < emp.periodo.DiasTotales; c++)
                    {
                        // Only days with more than zero hours are written; other days stay blank
                        // rather than showing 0.
                        if (emp.periodo.DayList[c].TotalHours > 0)
                        {
                            dgResumen2.Rows[renglon_actual].Cells[12 + c].Value = emp.periodo.DayList[c].TotalHours;
                        }
                    }
                }

                lblEstado.Text = "Finalizado";
                lblEstado.Invalidate();
                progressbar1.Value = 100;
                dgResumen2.Visible = true;

                // The employee combo is refilled from the new EmpList, which resets its selection
                // to -1.
                LlenarComboPersonal();
                if (comboPersonal.SelectedIndex >= 0)
                {
                    ActualizarPersonalSeleccionado();
                }



                // NoExisten entries are logged to the messages tab, as in the single-reader path.
                if (ClassOnGuardEnvironment.NoExisten.Count > 0)
                {
                    for (int i = 0; i < ClassOnGuardEnvironment.NoExisten.Count; i++)
                    {
                        Wln("No existe: " + ClassOnGuardEnvironment.NoExisten[i].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al llenar resumen: " + ex.Message);
            }

        }

        private void backgroundWorker2_RunWorkerCompleted(object sender,
                           RunWorkerCompletedEventArgs e)
        {
         
        }

        private void backgroundWorker2_ProgressChanged(object sender,
                                ProgressChangedEventArgs e)
        {
        }

        private void MostarConfiguracion()
        {
            // The box is rebuilt from scratch each time: reader counts, employee count, then one
            // line per active filter.
            txtConfiguracion.Text = "";
            txtConfiguracion.AppendText("Lectoras: " + list_ent.Count.ToString() + " de entrada, ");
            txtConfiguracion.AppendText(list_sal.Count.ToString() + " de salida.");
            txtConfiguracion.AppendText("Personas seleccionadas: " + ClassOnGuardEnvironment.EmpList.Count.ToString() + "." + System.Environment.NewLine);

            if (Properties.Settings.Default.filtrar_ssno_vacios)
                txtConfiguracion.AppendText("Filtrando personas sin 'clave (núm de empleado)'");

            // A negative id means the filter is off. When the id is not in its list, the label is
            // still written, without a name.
            if (Properties.Settings.Default.id_division >= 0)
            {
                txtConfiguracion.AppendText("Filtrando División: ");
                for (int i = 0; i < ClassOnGuardEnvironment.DivisionList.Count; i++)
                    if (ClassOnGuardEnvironment.DivisionList[i].id == Properties.Settings.Default.id_division)
                    {
                        txtConfiguracion.AppendText(ClassOnGuardEnvironment.DivisionList[i].name.Trim());
                        break;
                    }

                txtConfiguracion.AppendText(Environment.NewLine);
            }

            if (Properties.Settings.Default.id_dept >= 0)
            {
                txtConfiguracion.AppendText("Filtrando Departamento: ");
                for (int i = 0; i < ClassOnGuardEnvironment.DeptList.Count; i++)
                    if (ClassOnGuardEnvironment.DeptList[i].id == Properties.Settings.Default.id_dept)
                    {
                        txtConfiguracion.AppendText(ClassOnGuardEnvironment.DeptList[i].name.Trim());
                        break;
                    }
                txtConfiguracion.AppendText(Environment.NewLine);

            }
            if (Properties.Settings.Default.id_building >= 0)
            {
                txtConfiguracion.AppendText("Filtrando Edificio: ");
                for (int i = 0; i < ClassOnGuardEnvironment.BuildingList.Count; i++)
                    if (ClassOnGuardEnvironment.BuildingList[i].id == Properties.Settings.Default.id_building)
                    {
                        txtConfiguracion.AppendText(ClassOnGuardEnvironment.BuildingList[i].name.Trim());
                        break;
                    }
                txtConfiguracion.AppendText(Environment.NewLine);

            }
            if (Properties.Settings.Default.id_location >= 0)
            {
                txtConfiguracion.AppendText("Filtrando Ubicación: ");
                for (int i = 0; i < ClassOnGuardEnvironment.LocationList.Count; i++)
                    if (ClassOnGuardEnvironment.LocationList[i].id == Properties.Settings.Default.id_location)
                    {
                        txtConfiguracion.AppendText(ClassOnGuardEnvironment.LocationList[i].name.Trim());
                        break;
                    }
                txtConfiguracion.AppendText(Environment.NewLine);

            }
            txtConfiguracion.AppendText(Environment.NewLine);
            // The event count and the picker range are shown only after a load that counted
            // events.
            if (ClassOnGuardEnvironment.cuenta_eventos > 0)
            {
                txtConfiguracion.AppendText(ClassOnGuardEnvironment.cuenta_eventos.ToString() + " eventos." + Environment.NewLine);
                txtConfiguracion.AppendText("Rango de fechas: " + dtFecha1.Value.ToShortDateString() + " a " + dtFecha2.Value.ToShortDateString());
            }
            else
            {
                txtConfiguracion.AppendText("No hay eventos.");
            }
        }

    }
}
