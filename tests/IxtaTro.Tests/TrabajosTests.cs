/*
 * End-to-end tests of the attendance program's main window, run through Pantalla against a
 * BaseDeDatos served over TDS from SQLite. ConDatosBasicos seeds the employees, readers and
 * departments the assertions name, and Checada adds clock events for an employee, time and reader.
 * Pantalla then logs in, answers dialogs in the order they appear through Responder and invokes
 * handlers by name with Clic or Llamar. It also collects every message the window shows in
 * Mensajes, which keeps earlier entries. Most summary tests share the week built by
 * SemanaDeTrabajo and the reader choice of ConLectoras through ConResumen. Tests that reopen the
 * window with guardada: true read the settings the earlier instance saved.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALLALIX;
using Xunit;

namespace IxtaTro.Tests
{
    /// <summary>One test a job, each from the program's start against the SQL Server stand-in.</summary>
    public class TrabajosTests
    {
        /// <summary>
        /// A Sunday that every test week is built from: AddDays(1) is the Monday, AddDays(4) the
        /// Thursday and AddDays(6) the Saturday.
        /// </summary>
        static readonly DateTime Domingo = new DateTime(2026, 11, 1);

        /// <summary>
        /// Ana works Monday to Friday 08:00-16:30, Luis Monday to Wednesday 09:00-17:00; Thursday is
        /// a holiday.
        /// </summary>
        static BaseDeDatos SemanaDeTrabajo()
        {
            // Ana (employee 1) gets five 8.5-hour days, 42.5 hours, and Luis (employee 2) three
            // 8-hour days, 24 hours. The holiday row marks Domingo+4, the Thursday. Ten checks for
            // Ana and six for Luis make the 16 events the summary reports.
            BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos();
            bd.Ejecutar("INSERT INTO HOLIDAYS VALUES ('Día de prueba', @p0, 0)", Domingo.AddDays(4).ToString("yyyy-MM-dd"));
            for (int d = 1; d <= 5; d++)
            {
                bd.Checada(1, Domingo.AddDays(d).AddHours(8), 1);
                bd.Checada(1, Domingo.AddDays(d).AddHours(16.5), 2);
                // Luis stops after d = 3, Wednesday, so he has no checks on Thursday or Friday.
                if (d > 3) continue;
                bd.Checada(2, Domingo.AddDays(d).AddHours(9), 1);
                bd.Checada(2, Domingo.AddDays(d).AddHours(17), 2);
            }
            return bd;
        }

        /// <summary>
        /// Puts "1,1" in the entrance list and "1,2" in the exit list. Without such a selection an
        /// update only warns that there are not enough readers, as the second block of
        /// Actualizar_LlenaResumenConHorasFaltasYFestivos checks.
        /// </summary>
        static void ConLectoras(Properties.Settings s)
        {
            s.lectoras_entrada = new StringCollection { "1,1" };
            s.lectoras_salida = new StringCollection { "1,2" };
        }

        /// <summary>
        /// Logs in with that reader selection and loads the summary for Sunday to Saturday of the
        /// test week. The summary grid then has 12 fixed columns and one per day.
        /// </summary>
        static Pantalla ConResumen(BaseDeDatos bd)
        {
            Pantalla p = new Pantalla(bd, ConLectoras).Entrar();
            p.Actualizar(Domingo, Domingo.AddDays(6));
            return p;
        }

        [Fact]
        public void Entrar_CargaPersonalLectorasListasYFestivos()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            {
                // The holiday check below asks about the day after this stored date, so it depends
                // on how the row's last value, 1, is read.
                bd.Ejecutar("INSERT INTO HOLIDAYS VALUES ('Puente', '2026-11-16', 1)");
                // The saved server starts as another name, so the final assertion shows that the
                // address typed in the login dialog replaces it in the saved settings.
                using (Pantalla p = new Pantalla(bd, s => s.Servidor = "otro-servidor"))
                {
                    // The answer is registered before Show, which opens the login dialog.
                    p.Responder(login =>
                    {
                        Pantalla.Control("txtServidor", login).Text = bd.Direccion;
                        Pantalla.Control("txtPassword", login).Text = BaseDeDatos.Clave;
                        ((Button)Pantalla.Control("btnAceptar", login)).PerformClick();
                    });
                    p.Form.Show();

                    Assert.Empty(p.Mensajes);
                    Assert.Equal(new[] { "García Ana", "López Luis" }, ClassOnGuardEnvironment.EmpList.Select(e => e.FULLNAME));
                    Assert.Equal(2, ClassOnGuardEnvironment.ReaderList.Count);
                    Assert.Equal(2, ClassOnGuardEnvironment.DeptList.Count);
                    Assert.Single(ClassOnGuardEnvironment.DivisionList);
                    Assert.Single(ClassOnGuardEnvironment.LocationList);
                    Assert.Single(ClassOnGuardEnvironment.BuildingList);
                    Assert.True(ClassOnGuardEnvironment.EsDiaFestivo(new DateTime(2026, 11, 17)));
                    Assert.Contains("Personas seleccionadas: 2.", p.Control<TextBox>("txtConfiguracion").Text);
                    Assert.Equal(2, p.Control<ComboBox>("comboPersonal").Items.Count);

                    // Reload rereads the stored settings, so the assertion sees what was actually
                    // saved rather than only the value in memory.
                    Properties.Settings.Default.Reload();
                    Assert.Equal(bd.Direccion, Properties.Settings.Default.Servidor);
                }
            }
        }

        [Fact]
        public void Entrar_ClaveErroneaAvisaYCancelarCierra()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            {
                using (Pantalla p = new Pantalla(bd).Entrar("mala"))
                {
                    Assert.Equal(2, p.Mensajes.Count);
                    Assert.StartsWith("Error SQL (revise la configuración de conexión): ", p.Mensajes[0]);
                    Assert.Equal("Error en la conexión con el servidor, intente entrar nuevamente.", p.Mensajes[1]);
                }
                using (Pantalla p = new Pantalla(bd))
                {
                    // Cancelling the login dialog must close or hide the main form, and Esperar
                    // polls until one of the two holds.
                    p.Responder(login => ((Button)Pantalla.Control("btnCancelar", login)).PerformClick());
                    p.Form.Show();
                    p.Esperar(() => p.Form.IsDisposed || !p.Form.Visible);
                }
            }
        }

        [Fact]
        public void ConfigurarConexion_VuelveACargarSinRepetirLectoras()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            using (Pantalla p = new Pantalla(bd, ConLectoras).Entrar())
            {
                // Reader 3 is added after the first load, so the reload started from
                // btnConfiguracionDeRed must pick it up without adding readers 1 and 2 a second
                // time.
                bd.Ejecutar("INSERT INTO READER VALUES (3,1,'Comedor')");
                p.Responder(login => ((Button)Pantalla.Control("btnAceptar", login)).PerformClick());
                p.Clic("btnConfiguracionDeRed_Click");

                FormOpcionesGenerales o = p.Control<FormOpcionesGenerales>("frmOpciones");
                // Only Comedor is left unassigned, because the other two readers already sit in
                // the entrance and exit lists, one each. Both combos list all three readers.
                Assert.Equal(new[] { "Comedor" }, o.listLectoras.Items.Cast<CReader>().Select(r => r.readerdesc));
                Assert.Single(o.listLectorasEntrada.Items);
                Assert.Single(o.listLectorasSalida.Items);
                Assert.Equal(3, o.comboLectoraEntrada.Items.Count);
                Assert.Equal(3, o.comboLectoraSalida.Items.Count);
            }
        }

        [Fact]
        public void Opciones_LectorasYFiltroSeGuardanYSeMuestran()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            {
                using (Pantalla p = new Pantalla(bd).Entrar())
                {
                    p.Responder(d =>
                    {
                        var o = (FormOpcionesGenerales)d;
                        // Index 0 is chosen twice because adding a reader to the entrance list
                        // takes it out of listLectoras, leaving the exit reader at index 0. The
                        // reopened window later confirms the lists hold Puerta entrada and Puerta
                        // salida.
                        o.listLectoras.SelectedIndex = 0;
                        ((Button)Pantalla.Control("btnAgregarEntrada", o)).PerformClick();
                        o.listLectoras.SelectedIndex = 0;
                        ((Button)Pantalla.Control("btnAgregarSalida", o)).PerformClick();
                        // Index 0 is Producción, as the summary text and the later employee filter
                        // confirm.
                        o.comboDepartamento.SelectedIndex = 0;
                        ((NumericUpDown)Pantalla.Control("numPares", o)).Value = 3;
                        ((Button)Pantalla.Control("btnAceptar", o)).PerformClick();
                    });
                    p.Clic("btnConfigurar_Click");

                    string resumen = p.Control<TextBox>("txtConfiguracion").Text;
                    Assert.Contains("Lectoras: 1 de entrada, 1 de salida", resumen);
                    Assert.Contains("Filtrando Departamento: Producción", resumen);

                    string reabierto = null;
                    // The reopened dialog must show the saved department. Clearing it and then
                    // cancelling must leave id_dept at 1, so cancel discards the change.
                    p.Responder(d =>
                    {
                        reabierto = ((FormOpcionesGenerales)d).comboDepartamento.Text;
                        ((Button)Pantalla.Control("btnNingunDepartamento", d)).PerformClick();
                        ((Button)Pantalla.Control("btnCancelar", d)).PerformClick();
                    });
                    p.Clic("btnConfigurar_Click");
                    Assert.Equal("Producción", reabierto);
                    Assert.Equal(1, Properties.Settings.Default.id_dept);
                }

                Properties.Settings.Default.Reload();
                // Compared as the decimal 3m, the type of a NumericUpDown value.
                Assert.Equal(3m, Properties.Settings.Default.numpares);
                // With guardada: true the saved readers and department filter come back, so only
                // García Ana, the Producción employee, is loaded.
                using (Pantalla p = new Pantalla(bd, guardada: true).Entrar())
                {
                    FormOpcionesGenerales o = p.Control<FormOpcionesGenerales>("frmOpciones");
                    Assert.Equal("Puerta entrada", o.listLectorasEntrada.Items.Cast<CReader>().Single().readerdesc);
                    Assert.Equal("Puerta salida", o.listLectorasSalida.Items.Cast<CReader>().Single().readerdesc);
                    Assert.Equal(new[] { "García Ana" }, ClassOnGuardEnvironment.EmpList.Select(e => e.FULLNAME));
                }
            }
        }

        [Fact]
        public void Fechas_RangosFijosYMoverSemana()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            using (Pantalla p = new Pantalla(bd).Entrar())
            {
                DateTimePicker f1 = p.Control<DateTimePicker>("dtFecha1"), f2 = p.Control<DateTimePicker>("dtFecha2");
                // The expected ranges are derived from today. For a Wednesday, DayOfWeek is 3, so
                // domingo is three days back, and mes is the first of this month. Types 1 to 4 are
                // this week, last week, this month and last month.
                DateTime hoy = DateTime.Today, domingo = hoy.AddDays(-(int)hoy.DayOfWeek), mes = new DateTime(hoy.Year, hoy.Month, 1);
                var esperado = new[]
                {
                    Tuple.Create(1, domingo, domingo.AddDays(6)),
                    Tuple.Create(2, domingo.AddDays(-7), domingo.AddDays(-1)),
                    Tuple.Create(3, mes, mes.AddMonths(1).AddDays(-1)),
                    Tuple.Create(4, mes.AddMonths(-1), mes.AddDays(-1)),
                };
                foreach (var r in esperado)
                {
                    p.Llamar("ActualizarTipoRango", r.Item1);
                    Assert.Equal(r.Item2, f1.Value.Date);
                    Assert.Equal(r.Item3, f2.Value.Date);
                    Assert.False(f1.Enabled);
                }

                // Starting from the last-month range, moving back a week puts dtFecha1 seven days
                // before the first of last month. It also switches to the free range 0, enables
                // the pickers and checks the "other range" item.
                p.Clic("moverSemanaAtrásToolStripMenuItem_Click");
                Assert.Equal(mes.AddMonths(-1).AddDays(-7), f1.Value.Date);
                Assert.True(f1.Enabled);
                Assert.Equal(0, Pantalla.Campo(p.Form, "tipoRango"));
                Assert.True(p.Control<ToolStripMenuItem>("otroRangoDeFechasToolStripMenuItem").Checked);
            }
        }

        [Fact]
        public void Actualizar_LlenaResumenConHorasFaltasYFestivos()
        {
            using (BaseDeDatos bd = SemanaDeTrabajo())
            {
                using (Pantalla p = ConResumen(bd))
                {
                    DataGridView r = p.Resumen;
                    Assert.Equal(2, r.Rows.Count);
                    // 12 fixed columns plus one per day of the seven-day range. Column 12+4 is
                    // Thursday, the holiday, and column 12+3 is Wednesday.
                    Assert.Equal(12 + 7, r.Columns.Count);
                    Assert.EndsWith("(fest)", r.Columns[12 + 4].HeaderText);
                    Assert.DoesNotContain("(fest)", r.Columns[12 + 3].HeaderText);
                    object[] ana = r.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                    // Ana's fixed cells end with 7 days, 5, 2 (7 − 5) and 42.5 hours (5 × 8.5).
                    // Her Sunday cell is null and her Monday cell holds 8.5. Luis totals 24 hours
                    // (3 × 8).
                    Assert.Equal(new object[] { 1, "1001", "García Ana", "Operador", "Edificio A", "Planta 1", "Norte", "Producción", 7, 5, 2, 42.5 },
                        ana.Take(12).ToArray());
                    Assert.Null(ana[12]);
                    Assert.Equal(8.5, ana[13]);
                    Assert.Equal(24.0, r.Rows[1].Cells[11].Value);
                    // 16 events: ten checks for Ana and six for Luis.
                    Assert.Contains("16 eventos.", p.Control<TextBox>("txtConfiguracion").Text);
                    Assert.Empty(p.Mensajes);
                }

                using (Pantalla p = new Pantalla(bd).Entrar())
                {
                    p.Clic("btnActualizar_Click");
                    Assert.Equal(new[] { "No hay suficientes lectoras seleccionadas, vaya a opciones y configure lectoras de entrada y salida." }, p.Mensajes);
                }

                // Enough events that the load is still running when Cancelar is clicked.
                bd.Ejecutar("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 20000) INSERT INTO EVENTS SELECT 100 + i, @p0, 0, 1, 5001, 1, 1 FROM n",
                    TimeZone.CurrentTimeZone.ToUniversalTime(Domingo.AddDays(1).AddHours(12)).ToString("yyyy-MM-dd HH:mm:ss"));
                // The rows inserted above get ids 101 to 20100, all at noon on the Monday, stored
                // after conversion to UTC.
                using (Pantalla p = new Pantalla(bd, ConLectoras).Entrar())
                {
                    p.Control<DateTimePicker>("dtFecha1").Value = Domingo;
                    p.Control<DateTimePicker>("dtFecha2").Value = Domingo.AddDays(6);
                    p.Clic("btnActualizar_Click");
                    // Cancelar is clicked right after the load starts. Esperar then waits until
                    // btnActualizar is enabled again, which marks the end of the load.
                    p.Clic("lblCancelar_Click");
                    p.Esperar(() => p.Control<ToolStripButton>("btnActualizar").Enabled);
                    Assert.Equal("Cancelado.", p.Control<ToolStripStatusLabel>("lblEstado").Text);
                    Assert.Empty(p.Mensajes);

                    // After the cancelled load, a full load of the same week still gives both
                    // employees and no message.
                    p.Actualizar(Domingo, Domingo.AddDays(6));
                    Assert.Empty(p.Mensajes);
                    Assert.Equal(2, p.Resumen.Rows.Count);

                    bd.Ejecutar("DROP TABLE EVENTYPE");
                    p.Actualizar(Domingo, Domingo.AddDays(6));
                    Assert.StartsWith("Error al actualizar: ", p.Mensajes.Single());
                    Assert.Contains("no such table: eventype", p.Mensajes.Single());

                    // Mensajes keeps the earlier failure, so after this second one it holds two
                    // messages and the new one is at index 1.
                    bd.Ejecutar("DROP TABLE UDFEMP");
                    p.Actualizar(Domingo, Domingo.AddDays(6));
                    Assert.Equal(2, p.Mensajes.Count);
                    Assert.Contains("no such table: UDFEMP", p.Mensajes[1]);
                }
            }
        }

        [Fact]
        public void Actualizar_UnaSolaLectora_CuentaChecadasDeLaLectoraDeEntrada()
        {
            using (BaseDeDatos bd = SemanaDeTrabajo())
            using (Pantalla p = new Pantalla(bd, s => { s.unalectora = true; s.readerid = 1; s.panelid = 1; }).Entrar())
            {
                FormOpcionesGenerales o = p.Control<FormOpcionesGenerales>("frmOpciones");
                Assert.True(o.chkUsarUnaSolaLectora.Checked);
                // Choosing exit reader index 1 must be logged in textBox1 with its id and panel.
                o.comboLectoraSalida.SelectedIndex = 1;
                p.Actualizar(Domingo, Domingo.AddDays(6));

                DataGridView datos = p.Control<DataGridView>("dataGridView2");
                Assert.Equal("5 checadas", datos.Rows[0].Cells[6].Value);
                Assert.Equal("3 checadas", datos.Rows[1].Cells[6].Value);
                Assert.Equal(5, ClassOnGuardEnvironment.EmpList[0].periodo.DiasAsistidos);
                Assert.Contains("Lectora de salida seleccionada: Puerta salida (id=2, panel=1)", p.Control<TextBox>("textBox1").Text);

                bd.Ejecutar("DROP TABLE EVENTYPE");
                p.Actualizar(Domingo, Domingo.AddDays(6));
                // In single-reader mode a failing query is reported with the "Error SQL: " prefix
                // rather than "Error al actualizar: ".
                Assert.StartsWith("Error SQL: ", p.Mensajes.Single());
            }
        }

        [Fact]
        public void RevisionDetallada_DobleClicMuestraParesEventosYCuentas()
        {
            using (BaseDeDatos bd = SemanaDeTrabajo())
            using (Pantalla p = ConResumen(bd))
            {
                // Row 1 is Luis, and making his name cell current lets the double click open his
                // detail.
                p.Resumen.CurrentCell = p.Resumen.Rows[1].Cells[2];
                p.Clic("dgResumen2_DoubleClick");

                Assert.Equal("López Luis", p.Control<ComboBox>("comboPersonal").Text);
                Assert.Same(p.Control<TabPage>("tabPorEmpleado"), p.Control<TabControl>("tabControl1").SelectedTab);
                DataGridView d = p.Control<DataGridView>("dgviewPeriodo");
                string[] titulos = d.Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells[0].Value).ToArray();
                // The first titles name the blocks of the detail grid, and the null titles are
                // rows that continue the block above.
                Assert.Equal(new[] { "Entradas y Salidas", null, "Todos los eventos", null, null, "Horas dentro", "Cuenta de entradas", "Cuenta de salidas" }, titulos.Take(8));
                DateTime lunes = Domingo.AddDays(1);
                // Column 2 is Monday, where Luis's 09:00 to 17:00 pair gives 8.00 hours and one
                // entry. Column 5, three days later, is Thursday, when Luis has no checks, so his
                // exit count there is 0.
                Assert.Equal(lunes.AddHours(9).ToShortTimeString() + " --> " + lunes.AddHours(17).ToShortTimeString() + " (8.00hrs)", d.Rows[0].Cells[2].Value);
                Assert.Equal(lunes.AddHours(17).ToShortTimeString() + " - Salida", d.Rows[3].Cells[2].Value);
                Assert.Equal("8.00", d.Rows[5].Cells[2].Value);
                Assert.Equal("1", d.Rows[6].Cells[2].Value);
                Assert.Equal("0", d.Rows[7].Cells[5].Value);
            }
        }

        [Fact]
        public void VistaPrevia_ImprimeTodosLosRenglones()
        {
            using (BaseDeDatos bd = SemanaDeTrabajo())
            using (Pantalla p = ConResumen(bd))
            {
                // The two answers are used in order. The first accepts the print dialog; the
                // second waits in the preview until both summary rows are printed, then closes it.
                p.Responder(d => d.DialogResult = DialogResult.OK);
                p.Responder(d =>
                {
                    p.Esperar(() => (int)Pantalla.Campo(p.Form, "renglon_imprimir") == 2);
                    d.Close();
                });
                p.Clic("btnVistaPrevia_Click");
                Assert.Equal(2, Pantalla.Campo(p.Form, "renglon_imprimir"));
            }
        }

        [Fact]
        public void Exportar_TextoSeparadoPorTabuladores()
        {
            using (BaseDeDatos bd = SemanaDeTrabajo())
            using (Pantalla p = ConResumen(bd))
            {
                string archivo = Path.GetTempFileName();
                // A tab-separated export gives one header line and one line per summary row, so 3
                // lines with 19 fields each.
                p.Llamar("ExportarDataGrid", archivo, p.Resumen, '\t');
                string[] lineas = File.ReadAllLines(archivo);
                Assert.Equal(3, lineas.Length);
                string[] cabecera = lineas[0].Split('\t');
                Assert.Equal(19, cabecera.Length);
                Assert.Equal("Clave", cabecera[0]);
                Assert.EndsWith("(fest)", cabecera[16]);
                // The holiday header must stay on one line, since a line break in it would split
                // the header line of the file.
                Assert.DoesNotContain("\n", cabecera[16]);
                string[] ana = lineas[1].Split('\t');
                Assert.Equal(new[] { "1", "1001", "García Ana" }, ana.Take(3));
                // Hours use the current culture's N2 format, and Sunday's null cell exports as an
                // empty field.
                Assert.Equal((42.5).ToString("N2"), ana[11]);
                Assert.Equal("", ana[12]);
            }
        }

        [Fact]
        public void ArchivosPorEmpleado_UnoPorPersonaSinSobrescribir()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            {
                // Ana works Monday 8 to 12 and 13 to 17 (8 hours), then Tuesday 22:00 to Wednesday
                // 06:00 (8 hours across midnight), then Thursday an entry with no exit. Wednesday
                // and Friday have no entry of their own. Luis has no checks but still gets a file.
                DateTime lunes = Domingo.AddDays(1);
                bd.Checada(1, lunes.AddHours(8), 1);
                bd.Checada(1, lunes.AddHours(12), 2);
                bd.Checada(1, lunes.AddHours(13), 1);
                bd.Checada(1, lunes.AddHours(17), 2);
                bd.Checada(1, lunes.AddDays(1).AddHours(22), 1);
                bd.Checada(1, lunes.AddDays(2).AddHours(6), 2);
                bd.Checada(1, lunes.AddDays(3).AddHours(9), 1);
                // nomarchdepartamento puts the department in front of each file name, as in the
                // expected names below.
                using (Pantalla p = new Pantalla(bd, s => { ConLectoras(s); s.nomarchdepartamento = true; }).Entrar())
                {
                    p.Actualizar(lunes, lunes.AddDays(4));
                    string carpeta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(carpeta);

                    p.Llamar("GenerarArchivosIndividuales", carpeta, 2);
                    // The second run writes into the same folder where both files already exist,
                    // so both fail and nothing is overwritten.
                    p.Llamar("GenerarArchivosIndividuales", carpeta, 2);
                    Assert.Equal(new[] { "2 archivos generados correctamente. 0 archivos no se pudieron crear.",
                                         "0 archivos generados correctamente. 2 archivos no se pudieron crear." }, p.Mensajes);

                    string[] archivos = Directory.GetFiles(carpeta).Select(Path.GetFileName).OrderBy(x => x).ToArray();
                    Assert.Equal(new[] { "Producción-García Ana[1001]_de_2026-11-02_a_2026-11-06.txt", "Ventas-López Luis[1002]_de_2026-11-02_a_2026-11-06.txt" }, archivos);
                    string[] lineas = File.ReadAllLines(Path.Combine(carpeta, archivos[0]));
                    // Five days, Monday to Friday: Ana attended three (Monday, Tuesday, Thursday)
                    // and missed two.
                    Assert.Contains("Dias del periodo:\t5\tAsistencias:\t3\tFaltas:\t2", lineas);
                    Func<int, string> dia = i => lineas.Single(l => l.StartsWith(lunes.AddDays(i).ToShortDateString() + "\t"));
                    Assert.Contains(lunes.AddHours(17).ToShortTimeString() + "\t8.00\t", dia(0));
                    // The 06:00 Wednesday exit of Tuesday's overnight shift appears on Tuesday's
                    // line with an asterisk.
                    Assert.Contains(lunes.AddDays(2).AddHours(6).ToShortTimeString() + "*\t", dia(1));
                    // Thursday's lone entry leaves the other slots as XX and NM and yields 0.00
                    // hours.
                    Assert.Contains("   XX    \t   NM    \t   NM    \t0.00\t", dia(3));
                    Assert.EndsWith("FLT", dia(2));
                    Assert.EndsWith("FLT", dia(4));
                    // 16.00 is Monday's 8 hours plus the 8-hour overnight shift, with nothing
                    // added for Thursday.
                    Assert.Contains("TOTAL:   \t16.00", lineas.Last());
                }
            }
        }

        [Fact]
        public void MenuContextual_OcultaRenglonesYColumna()
        {
            using (BaseDeDatos bd = SemanaDeTrabajo())
            using (Pantalla p = ConResumen(bd))
            {
                DataGridView r = p.Resumen;
                r.ClearSelection();
                r.Rows[0].Selected = true;
                // Removing the selected row takes Ana out of the grid, leaving only Luis.
                p.Clic("eliminarRenglonesDelReporteToolStripMenuItem_Click");
                Assert.Equal("López Luis", r.Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);

                // Column 3 holds the title, and removing it leaves 18 of the 19 columns.
                r.CurrentCell = r.Rows[0].Cells[3];
                p.Clic("eliminarEstaColumnaToolStripMenuItem_Click");
                Assert.Equal(18, r.Columns.Count);
                Assert.DoesNotContain(r.Columns.Cast<DataGridViewColumn>(), c => c.HeaderText == "Título");

                // With no rows left there is no current cell, so removing a column must leave the
                // count at 18.
                r.Rows.Clear();
                p.Clic("eliminarEstaColumnaToolStripMenuItem_Click");
                Assert.Equal(18, r.Columns.Count);
            }
        }

        [Fact]
        public void PestanaSQL_ConsultaErrorYVolcado()
        {
            using (BaseDeDatos bd = SemanaDeTrabajo())
            using (Pantalla p = ConResumen(bd))
            {
                TabControl pestanas = p.Control<TabControl>("tabControl1");
                p.Clic("avanzadoToolStripMenuItem_Click");
                Assert.Contains(p.Control<TabPage>("tabSQL"), pestanas.TabPages.Cast<TabPage>());

                TextBox sql = p.Control<TextBox>("txtSQL");
                // DESC puts Ventas before Producción, whose ID arrives in the grid as the text
                // "1".
                sql.Text = "SELECT ID, NAME FROM DEPT ORDER BY NAME DESC";
                p.Clic("btnEjecutarSQL_Click");
                DataGridView g = p.Control<DataGridView>("dgSQL");
                Assert.Equal(new[] { "ID", "NAME" }, g.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal("Ventas", g.Rows[0].Cells[1].Value);
                Assert.Equal("1", g.Rows[1].Cells[0].Value);

                sql.Text = "SELECT * FROM NO_EXISTE";
                p.Clic("btnEjecutarSQL_Click");
                Assert.StartsWith("Error SQL: ", p.Mensajes.Single());
                Assert.Contains("NO_EXISTE", p.Mensajes.Single());

                // The dump writes a listing of the loaded employees into the SQL text box,
                // including their count and names.
                p.Clic("button2_Click_1");
                Assert.Contains("Empleados Cuenta: 2", sql.Text);
                Assert.Contains("EMPLEADO:     García Ana", sql.Text);
            }
        }

        [Fact]
        public void Mensajes_LaPestanaMuestraLoQueEscribeWln()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            using (Pantalla p = new Pantalla(bd).Entrar())
            {
                p.Clic("verMensajesToolStripMenuItem_Click");
                Assert.Contains(p.Control<TabPage>("tabMensajes"), p.Control<TabControl>("tabControl1").TabPages.Cast<TabPage>());
                // Even with no readers selected, starting an update writes its start line to the
                // messages box.
                p.Clic("btnActualizar_Click");
                Assert.StartsWith("Actualización iniciada ", p.Control<TextBox>("textBox1").Text);
            }
        }

        [Fact]
        public void AcercaDe_ClicEnElLogo()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            using (Pantalla p = new Pantalla(bd).Entrar())
            {
                string producto = null;
                p.Responder(d =>
                {
                    producto = d.GetType().Name + ": " + Pantalla.Control("labelProductName", d).Text;
                    ((Button)Pantalla.Control("okButton", d)).PerformClick();
                });
                // Control.OnClick is protected, so the logo is clicked by calling it through
                // reflection.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(p.Control<PictureBox>("pictureBox1"), new object[] { EventArgs.Empty });
                Assert.Equal("AboutBox1: OG Asistencia", producto);
            }
        }

        [Fact]
        public void Salir_GuardaElRangoYLasFechas()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            {
                using (Pantalla p = new Pantalla(bd).Entrar())
                {
                    // Calling the range handler with the "other range" item as sender selects the
                    // free range 0, so the dates set next are kept as they are.
                    p.Llamar("estasemanaToolStripMenuItem_Click", p.Control<ToolStripMenuItem>("otroRangoDeFechasToolStripMenuItem"), EventArgs.Empty);
                    p.Control<DateTimePicker>("dtFecha1").Value = Domingo;
                    p.Control<DateTimePicker>("dtFecha2").Value = Domingo.AddDays(10);
                    // Exiting saves the range and dates, which the window reopened with guardada:
                    // true must restore.
                    p.Clic("salirToolStripMenuItem_Click");
                    Assert.True(p.Form.IsDisposed || !p.Form.Visible);
                }
                Properties.Settings.Default.Reload();
                Assert.Equal(0, Properties.Settings.Default.rango);
                using (Pantalla p = new Pantalla(bd, guardada: true).Entrar())
                {
                    Assert.Equal(Domingo, p.Control<DateTimePicker>("dtFecha1").Value.Date);
                    Assert.Equal(Domingo.AddDays(10), p.Control<DateTimePicker>("dtFecha2").Value.Date);
                    Assert.True(p.Control<ToolStripMenuItem>("otroRangoDeFechasToolStripMenuItem").Checked);
                }
            }
        }

        [Fact]
        public void Licencia_IdentificadorDeIdaYVueltaYClaveAjenaRechazada()
        {
            // Encodes an identifier for OGA and decodes it again. The MAC expected afterwards
            // depends on the indice0 flag that decoding returns.
            string identificador = CDalravikLicense.CodificarIdentificador("OGA");
            byte[] mac = null;
            int cuenta = 0;
            bool indice0 = false;
            string producto = "", version = "";
            CDalravikLicense.DecodificarIdentificador(identificador, ref mac, ref cuenta, ref indice0, ref producto, ref version);

            Assert.Equal(indice0 ? CDalravikLicense.ObtenerMAC(0) : CDalravikLicense.ObtenerMAC(), mac);
            Assert.Equal(CDalravikLicense.CuentaTarjetasRed(), cuenta);
            Assert.Equal("OGA", producto);
            Assert.Equal("V255.255.255.255", version);
            // This key must not validate for this company, product and expiry a year from today.
            Assert.False(CDalravikLicense.EsValido("dzAcXgaipTOv-rbSNhdzA-cXgaipTO-vrbSNhdzAcXg", DateTime.Today.AddYears(1), "Empresa de prueba", "OGA"));
        }
    }
}
