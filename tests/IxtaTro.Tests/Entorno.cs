/*
 * Builds the test fixtures. BaseDeDatos starts a TdsServer on a free loopback port over a fresh
 * SQLite file and offers helpers to insert rows and swipes. Pantalla resets the settings, points
 * them at that server, creates Form1 and drives it. A 50 ms WinForms timer answers modal dialogs:
 * it records and closes message boxes, applies queued actions to other dialogs, and cancels any
 * dialog that has no queued action. Reflection helpers read private fields and call private
 * handlers, and Esperar pumps messages until background work ends. Parallel test runs are disabled
 * because the fixtures change the shared settings and the thread's synchronization context.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxtaTro.Tests
{
    /// <summary>
    /// The SQL Server stand-in on a free loopback port, with a new SQLite file that the test fills.
    /// </summary>
    sealed class BaseDeDatos : IDisposable
    {
        /// <summary>
        /// The server accepts this as the "sa" password, and Entrar types it into the connection
        /// dialog by default.
        /// </summary>
        public const string Clave = "Clave-1";
        /// <summary>
        /// Each instance gets its own GUID-named file, so tests never see each other's rows.
        /// </summary>
        public readonly string Archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        public readonly TdsServer Servidor;

        public BaseDeDatos()
        {
            // Port 0 lets the server pick a free port, which Direccion reads back; "OnGuardDB" is
            // the catalog name the server accepts, so opening any other catalog fails with error
            // 4060 in the tests.
            Servidor = new TdsServer(0, "sa", Clave, "OnGuardDB", Archivo);
            Servidor.Start();
        }

        public string Direccion
        {
            // "host,port" is the SQL Server connection-string form for naming a TCP port.
            get { return "127.0.0.1," + Servidor.Port; }
        }

        public void Ejecutar(string sql, params object[] valores)
        {
            using (var db = new SqliteConnection("Data Source=" + Archivo))
            {
                db.Open();
                SqliteCommand cmd = db.CreateCommand();
                cmd.CommandText = sql;
                // Values bind by position as @p0, @p1 and so on, so the SQL text must use those
                // names in the order of valores.
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Two departments; Ana (dept 1) and Luis (dept 2) with active badges; Pedro without an
        /// active badge; Rosa without SSNO. Reader 1 is the entry, reader 2 the exit, both on panel 1.
        /// </summary>
        public BaseDeDatos ConDatosBasicos()
        {
            Ejecutar("INSERT INTO DEPT VALUES (1,'Producción'),(2,'Ventas')");
            Ejecutar("INSERT INTO DIVISION VALUES (1,'Norte')");
            Ejecutar("INSERT INTO LOCATION VALUES (1,'Planta 1')");
            Ejecutar("INSERT INTO BUILDING VALUES (1,'Edificio A')");
            Ejecutar("INSERT INTO TITLE VALUES (1,'Operador')");
            Ejecutar("INSERT INTO EVENTYPE VALUES (0,'Acceso concedido')");
            Ejecutar("INSERT INTO READER VALUES (1,1,'Puerta entrada'),(2,1,'Puerta salida')");
            // Each string holds id, surname, given name, SSNO, department and badge flag; the
            // fourth has an empty SSNO field, so c[3] is "".
            string[] personas = { "1,García,Ana,1001,1,1", "2,López,Luis,1002,2,1", "3,Pérez,Pedro,1003,1,0", "4,Ruiz,Rosa,,1,1" };
            foreach (string p in personas)
            {
                string[] c = p.Split(',');
                Ejecutar("INSERT INTO EMP VALUES (@p0,@p1,@p2,'',@p3)", int.Parse(c[0]), c[1], c[2], c[3]);
                Ejecutar("INSERT INTO UDFEMP VALUES (@p0,1,@p1,1,1,1)", int.Parse(c[0]), int.Parse(c[4]));
                // The badge id is 5000 plus the employee id, for example 5003 for employee 3;
                // Checada uses the same rule so each swipe points at its owner's badge.
                Ejecutar("INSERT INTO BADGE VALUES (@p0,@p1,@p2)", 5000L + int.Parse(c[0]), int.Parse(c[0]), int.Parse(c[5]));
            }
            return this;
        }

        /// <summary>
        /// Event ids for this database; starting at 0 makes the first swipe id 1.
        /// </summary>
        private long serie;

        /// <summary>A swipe at a local time, stored in UTC as the access-control system does.</summary>
        public void Checada(int empleado, DateTime local, int lectora)
        {
            // The pre-increment numbers events 1, 2, 3 and so on; the local time is converted to
            // UTC and stored as text, with event type 0.
            Ejecutar("INSERT INTO EVENTS VALUES (@p0,@p1,0,@p2,@p3,@p4,1)", ++serie,
                TimeZone.CurrentTimeZone.ToUniversalTime(local).ToString("yyyy-MM-dd HH:mm:ss"), empleado, 5000L + empleado, lectora);
        }

        public void Dispose()
        {
            // Stops the server only; the SQLite file is left in the temp folder.
            Servidor.Stop();
        }
    }

    /// <summary>
    /// Form1 started as the program starts it. A timer answers the modal dialogs it opens: message
    /// boxes are recorded and closed, the other dialogs get the queued answers.
    /// </summary>
    sealed class Pantalla : IDisposable
    {
        public readonly Form1 Form;
        public readonly List<string> Mensajes = new List<string>();
        /// <summary>
        /// Answers for non-message-box dialogs, taken in FIFO order, one per dialog.
        /// </summary>
        private readonly Queue<Action<Form>> respuestas = new Queue<Action<Form>>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Captured before the constructor replaces it, so Dispose can put it back.
        /// </summary>
        private readonly SynchronizationContext contextoAnterior = SynchronizationContext.Current;
        /// <summary>
        /// The dialog last answered; while it is still visible the timer leaves it alone, so a
        /// dialog that is closing is not answered twice.
        /// </summary>
        private Form atendido;

        /// <summary>
        /// Starts from the default settings, or from the saved ones, points them at the stand-in,
        /// applies the ones given and creates Form1.
        /// </summary>
        public Pantalla(BaseDeDatos bd, Action<Properties.Settings> configurar = null, bool guardada = false)
        {
            // Work posted back to the UI thread then runs on the test thread whenever Esperar or
            // DoEvents pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Reload drops values assigned in memory by an earlier test.
            Properties.Settings.Default.Reload();
            if (!guardada)
            {
                // Each property goes back to its declared default, converted from its invariant
                // string, for example "False" becomes false; StringCollection properties become
                // null instead.
                foreach (SettingsProperty sp in Properties.Settings.Default.Properties)
                    Properties.Settings.Default[sp.Name] = sp.PropertyType == typeof(StringCollection) ? null
                        : TypeDescriptor.GetConverter(sp.PropertyType).ConvertFromInvariantString((string)sp.DefaultValue);
            }
            // The server address is always overwritten, even when the saved settings are kept.
            Properties.Settings.Default.Servidor = bd.Direccion;
            // Runs after the reset, so the test's own values win.
            if (configurar != null) configurar(Properties.Settings.Default);
            // Form1 is created only after the settings are final, so its constructor sees them.
            Form = new Form1();
            timer.Tick += Atender;
            timer.Start();
        }

        /// <summary>Shows Form1; its Load opens the connection dialog, answered with this password.</summary>
        public Pantalla Entrar(string clave = BaseDeDatos.Clave)
        {
            // Queued before Show so the answer is waiting when Load opens the connection dialog.
            Responder(login =>
            {
                Control("txtPassword", login).Text = clave;
                ((Button)Control("btnAceptar", login)).PerformClick();
            });
            // Show rather than ShowDialog returns control to the test; the login dialog opened
            // during Load is answered by timer ticks inside its own modal loop.
            Form.Show();
            return this;
        }

        public void Responder(Action<Form> respuesta)
        {
            respuestas.Enqueue(respuesta);
        }

        private void Atender(object sender, EventArgs e)
        {
            if (atendido != null && atendido.Visible) return;
            // The last modal, visible form in OpenForms is the innermost open dialog.
            Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (modal == null) return;
            atendido = modal;
            // Removing before adding keeps a form that is shown again from getting the handler
            // twice.
            modal.VisibleChanged -= Oculto;
            modal.VisibleChanged += Oculto;
            // A form with the private field msgbox_text is taken to be a message box, and its text
            // is read from that field.
            FieldInfo texto = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (texto != null)
            {
                Mensajes.Add((string)texto.GetValue(modal));
                modal.Close();
            }
            else if (respuestas.Count > 0)
            {
                try
                {
                    // An exception from the answer is recorded in Mensajes and the dialog is
                    // cancelled, so the test sees the failure instead of waiting on an open
                    // dialog.
                    respuestas.Dequeue()(modal);
                }
                catch (Exception ex)
                {
                    Mensajes.Add("Falla al responder a " + modal.Name + ": " + ex);
                    modal.DialogResult = DialogResult.Cancel;
                }
            }
            else
                modal.DialogResult = DialogResult.Cancel;
        }

        private void Oculto(object sender, EventArgs e)
        {
            // Clearing atendido once the dialog hides lets the next modal be answered.
            if (sender == atendido && !atendido.Visible) atendido = null;
        }

        public static Control Control(string nombre, Control form)
        {
            return (Control)Campo(form, nombre);
        }

        public T Control<T>(string nombre) where T : class
        {
            return (T)Campo(Form, nombre);
        }

        public static object Campo(object objeto, string nombre)
        {
            // Looks up a public or private instance field by name, such as a designer control; an
            // unknown name yields a null FieldInfo and so a NullReferenceException.
            return objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(objeto);
        }

        /// <summary>Calls a private method of Form1 with these arguments.</summary>
        public object Llamar(string metodo, params object[] argumentos)
        {
            // Takes the first non-public instance method with this name and this number of
            // parameters; argument types are not compared.
            MethodInfo m = typeof(Form1).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(x => x.Name == metodo && x.GetParameters().Length == argumentos.Length);
            try
            {
                return m.Invoke(Form, argumentos);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets assertions such as Assert.Throws see the
                // exception the handler threw.
                throw ex.InnerException;
            }
        }

        public void Clic(string manejador)
        {
            // Event handlers are called with the form as sender and empty event arguments.
            Llamar(manejador, Form, EventArgs.Empty);
        }

        /// <summary>Pumps messages until the condition holds.</summary>
        public void Esperar(Func<bool> condicion)
        {
            // After 30 seconds the assertion fails the test rather than letting it loop forever.
            DateTime limite = DateTime.Now.AddSeconds(30);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "Tiempo de espera agotado.");
                // DoEvents lets timer ticks and posted completions run between checks.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Actualizar with the date range given, waiting for the background load to end.</summary>
        public void Actualizar(DateTime desde, DateTime hasta)
        {
            Control<DateTimePicker>("dtFecha1").Value = desde;
            Control<DateTimePicker>("dtFecha2").Value = hasta;
            Clic("btnActualizar_Click");
            // The wait relies on btnActualizar becoming enabled again when the load has finished.
            Esperar(() => Control<ToolStripButton>("btnActualizar").Enabled);
            // One more pump handles messages queued by the completion itself.
            Application.DoEvents();
        }

        public DataGridView Resumen
        {
            get { return Control<DataGridView>("dgResumen2"); }
        }

        public void Dispose()
        {
            // The timer goes first so no tick runs against a disposed form.
            timer.Dispose();
            if (!Form.IsDisposed) Form.Dispose();
            SynchronizationContext.SetSynchronizationContext(contextoAnterior);
        }
    }
}
