/*
 * xUnit facts for CEmployee's pairing of entry and exit swipes into daily CTimePair lists,
 * ClassOnGuardEnvironment's loading and filtering against a BaseDeDatos, and CImprimirReporte's
 * paging and title placement. Swipe times are given to CEmployee in UTC, and the results are
 * compared in local time. Every period starts at the midnight held in Lunes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxtaTro.Tests
{
    /// <summary>The rules the jobs rest on: pairing of swipes, loading and filtering, printing pages.</summary>
    public class ReglasTests
    {
        static readonly DateTime Lunes = new DateTime(2026, 11, 2);

        static DateTime Utc(DateTime local)
        {
            // Converts a local time the way stored swipes are converted, so the pairing code
            // receives the same UTC values it would get from the database.
            return TimeZone.CurrentTimeZone.ToUniversalTime(local);
        }

        static CEmployee Empleado(int dias)
        {
            // LimpiarListas sets a period of dias days starting at Lunes; for example, Empleado(3)
            // covers three days.
            var e = new CEmployee(1, "Ana", "García", "", "", "", "", "", "", -1, -1, -1, -1, -1, "1001", true);
            e.LimpiarListas(Lunes, Lunes.AddDays(dias - 1));
            return e;
        }

        [Fact]
        public void Pares_SalidaTrasMedianocheSegundaEntradaYSalidaAnteriorALaEntrada()
        {
            CEmployee e = Empleado(3);
            // Entries at 22:00 and 23:00 give a single pair that keeps the first entry; the 06:00
            // exit the next morning closes it on the first day, 8 hours, and leaves the second day
            // empty.
            e.AgregarEntrada(Utc(Lunes.AddHours(22)));
            e.AgregarEntrada(Utc(Lunes.AddHours(23)));
            e.AgregarSalida(Utc(Lunes.AddDays(1).AddHours(6)));

            CTimePair noche = e.periodo.DayList[0].TimePairList.Single();
            Assert.Equal(Lunes.AddHours(22), noche.Entry);
            Assert.Equal(Lunes.AddDays(1).AddHours(6), noche.Exit);
            Assert.Equal(8.0, e.periodo.DayList[0].TotalHours);
            Assert.Empty(e.periodo.DayList[1].TimePairList);

            e.AgregarEntrada(Utc(Lunes.AddDays(2).AddHours(10)));
            // On the third day the 09:00 exit comes before the 10:00 entry, so it does not close
            // the pair: the exit stays unset and the pair counts 0 hours.
            e.AgregarSalida(Utc(Lunes.AddDays(2).AddHours(9)));
            CTimePair abierto = e.periodo.DayList[2].TimePairList.Single();
            Assert.Equal(Lunes.AddDays(2).AddHours(10), abierto.Entry);
            Assert.False(abierto.ExitOk);
            Assert.Equal(0.0, abierto.TotalHours);

            // Three days in the period, two attended (the first and third, whose pair is still
            // open) and 8 hours in total.
            Assert.Equal(3, e.periodo.DiasTotales);
            Assert.Equal(2, e.DiasAsistidos);
            Assert.Equal(8.0, e.periodo.HorasTotales);

            // The last night of the period closes on the morning after it; a later exit that day
            // is outside the period.
            CEmployee u = Empleado(1);
            // In a one-day period the 02:00 exit the next morning closes the 22:00 entry for 4
            // hours, and the 09:00 exit is ignored.
            u.AgregarEntrada(Utc(Lunes.AddHours(22)));
            u.AgregarSalida(Utc(Lunes.AddDays(1).AddHours(2)));
            u.AgregarSalida(Utc(Lunes.AddDays(1).AddHours(9)));
            Assert.Equal(Lunes.AddDays(1).AddHours(2), u.periodo.DayList.Single().TimePairList.Single().Exit);
            Assert.Equal(4.0, u.periodo.HorasTotales);
        }

        [Fact]
        public void Pares_ChecadasRepetidasYSalidaSinEntrada()
        {
            CEmployee e = Empleado(2);
            DateTime ocho = Lunes.AddHours(8);
            // Three entries within 3 seconds and two exits 1 second apart keep only two of each,
            // and the day's single pair takes the latest exit, 17:00, for 9 hours.
            e.AgregarEntrada(Utc(ocho));
            e.AgregarEntrada(Utc(ocho.AddSeconds(1)));
            e.AgregarEntrada(Utc(ocho.AddSeconds(3)));
            e.AgregarSalida(Utc(ocho.AddHours(4)));
            e.AgregarSalida(Utc(ocho.AddHours(4).AddSeconds(1)));
            e.AgregarSalida(Utc(ocho.AddHours(9)));
            Assert.Equal(2, e.entradas.Count);
            Assert.Equal(2, e.salidas.Count);
            CTimePair par = e.periodo.DayList[0].TimePairList.Single();
            Assert.Equal(ocho.AddHours(9), par.Exit);

            // A first exit of the period with no pair before it stands as a pair of zero length.
            CEmployee s = Empleado(1);
            // A lone exit becomes a pair whose entry is the exit time, adding 0 hours.
            s.AgregarSalida(Utc(ocho));
            Assert.Equal(ocho, s.periodo.DayList[0].TimePairList.Single().Entry);
            Assert.Equal(0.0, s.periodo.HorasTotales);

            // So does a first exit of the day after a day whose pair is closed.
            e.AgregarSalida(Utc(ocho.AddDays(1)));
            Assert.Equal(ocho.AddHours(9), par.Exit);
            Assert.Equal(ocho.AddDays(1), e.periodo.DayList[1].TimePairList.Single().Entry);
            Assert.Equal(9.0, e.periodo.HorasTotales);
        }

        static void Abrir(BaseDeDatos bd, bool sinSSNO, int dept, string catalogo = "OnGuardDB")
        {
            // The department is the only filter set here; the other filter arguments are -1.
            ClassOnGuardEnvironment.Open(bd.Direccion, catalogo, "sa", BaseDeDatos.Clave, sinSSNO, -1, dept, -1, -1);
        }

        static string[] Nombres()
        {
            // FULLNAME is compared as surname followed by given name.
            return ClassOnGuardEnvironment.EmpList.Select(x => x.FULLNAME).ToArray();
        }

        [Fact]
        public void Carga_FiltrosCredencialActivaFestivosYCatalogo()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            {
                // One holiday row on the 24th, with 2 in its last column, is expected to give keys
                // for days 24 to 26, and 10:00 on the 24th is expected not to count as a holiday.
                bd.Ejecutar("INSERT INTO HOLIDAYS VALUES ('Navidad', '2026-12-24 00:00:00', 2)");
                // With the SSNO filter on, the employee with an empty SSNO is left out; the
                // employee without an active badge is absent from all three loads.
                Abrir(bd, true, -1);
                Assert.Equal(new[] { "García Ana", "López Luis" }, Nombres());
                Abrir(bd, false, -1);
                Assert.Equal(new[] { "García Ana", "López Luis", "Ruiz Rosa" }, Nombres());
                // Filtering by department 2 leaves one employee, whose dept holds that
                // department's name from DEPT.
                Abrir(bd, false, 2);
                Assert.Equal(new[] { "López Luis" }, Nombres());
                Assert.Equal("Ventas", ClassOnGuardEnvironment.EmpList[0].dept);

                Assert.Equal(new[] { 24, 25, 26 }, ClassOnGuardEnvironment.dicDiasFestivos.Keys.Select(d => d.Day).OrderBy(d => d));
                Assert.False(ClassOnGuardEnvironment.EsDiaFestivo(new DateTime(2026, 12, 24, 10, 0, 0)));

                // A catalog the server does not know fails with SQL error 4060, and ServerVersion
                // then reads "Error.".
                SqlException error = Assert.Throws<SqlException>(() => Abrir(bd, true, -1, "OtroCatalogo"));
                Assert.Equal(4060, error.Number);
                Assert.Equal("Error.", ClassOnGuardEnvironment.ServerVersion);
            }
        }

        [Fact]
        public void Eventos_EntradasSalidasTipo4YDesconocidos()
        {
            using (BaseDeDatos bd = new BaseDeDatos().ConDatosBasicos())
            {
                // Reader 3 is in neither the entry list nor the exit list.
                bd.Ejecutar("INSERT INTO READER VALUES (3,1,'Comedor')");
                bd.Checada(1, Lunes.AddHours(8), 1);
                bd.Checada(1, Lunes.AddHours(12), 3);
                bd.Checada(1, Lunes.AddHours(17), 2);
                bd.Checada(3, Lunes.AddHours(8), 1);
                // A raw event of type 4 at 09:00 on the entry reader, for badge 5001, with id 99.
                bd.Ejecutar("INSERT INTO EVENTS VALUES (99,@p0,4,1,5001,1,1)", Utc(Lunes.AddHours(9)).ToString("yyyy-MM-dd HH:mm:ss"));
                Abrir(bd, true, -1);

                var entrada = new List<CReader> { ClassOnGuardEnvironment.ReaderList.Single(r => r.readerid == 1) };
                var salida = new List<CReader> { ClassOnGuardEnvironment.ReaderList.Single(r => r.readerid == 2) };
                // An empty exit list makes the call throw ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() =>
                    ClassOnGuardEnvironment.FiltrarEventos_ListaEntradaSalida(Lunes, Lunes, entrada, new List<CReader>()));
                // Only the 08:00 swipe on reader 1 and the 17:00 swipe on reader 2 count; the
                // swipe on reader 3 and the type-4 event are left out.
                int cuenta = ClassOnGuardEnvironment.FiltrarEventos_ListaEntradaSalida(Lunes, Lunes, entrada, salida);

                Assert.Equal(2, cuenta);
                CEmployee ana = ClassOnGuardEnvironment.EmpList[0];
                Assert.Equal(new[] { Lunes.AddHours(8) }, ana.entradas);
                Assert.Equal(new[] { Lunes.AddHours(17) }, ana.salidas);
                Assert.Empty(ClassOnGuardEnvironment.NoExisten);

                // With single reader ids 1 and 1, badge 5003 is reported as unknown, the entry
                // stays single and no exits remain.
                ClassOnGuardEnvironment.FiltrarEventos(Lunes, Lunes, 1, 1, -1);
                Assert.Equal(new[] { 5003L }, ClassOnGuardEnvironment.NoExisten);
                Assert.Single(ana.entradas);
                Assert.Empty(ana.salidas);
            }
        }

        [Fact]
        public void Impresion_CadaPaginaDevuelveElSiguienteRenglon()
        {
            // Without the placeholder new row, Rows.Count is exactly the 60 rows added.
            using (var dgv = new DataGridView { AllowUserToAddRows = false })
            using (var bmp = new Bitmap(850, 400))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                dgv.Columns.Add("a", "Clave");
                dgv.Columns.Add("b", "Empleado");
                for (int i = 0; i < 60; i++) dgv.Rows.Add(i, "Empleado " + i);
                // A page 850 by 400 with 1.5 on each margin, so several pages are needed for the
                // 60 rows.
                var reporte = new CImprimirReporte(850, 400, 1.5f, 1.5f, 1.5f, 1.5f, new Font("Arial", 8));

                var siguientes = new List<int>();
                int renglon = 0;
                // The cap of 60 passes stops a loop that makes no progress from running forever.
                while (renglon < dgv.Rows.Count && siguientes.Count < 60)
                {
                    // The return value is the index of the next row to print, which the next page
                    // starts from.
                    renglon = reporte.ImprimirDataGridView(g, dgv, renglon, true, "Título", "Subtítulo", "Reporte");
                    siguientes.Add(renglon);
                }
                Assert.True(siguientes.Count > 2, string.Join(",", siguientes));
                Assert.Equal(60, siguientes.Last());
                // Every page must move forward by at least one row.
                Assert.True(siguientes.Zip(siguientes.Skip(1), (a, b) => b > a).All(x => x));
                // The first page holds fewer rows than the second; for example, returns of 10 and
                // 25 give 10 < 15.
                Assert.True(siguientes[0] < siguientes[1] - siguientes[0], "el título ocupa lugar sólo en la primera página");

                // The title is centred between the margins of the 850-wide page.
                g.Clear(Color.White);
                reporte.fontTitle = new Font("Arial", 14, FontStyle.Bold);
                reporte.ImprimirDataGridView(g, dgv, 0, true, "TITULO CENTRADO", "", "");
                // Collects each x with any dark pixel (red below 128) in the band y 60 to 74.
                int[] tinta = Enumerable.Range(0, 850).Where(x => Enumerable.Range(60, 15).Any(y => bmp.GetPixel(x, y).R < 128)).ToArray();
                // The midpoint of the first and last inked columns must lie between 420 and 430,
                // around the page centre of 425.
                Assert.InRange((tinta.First() + tinta.Last()) / 2.0, 420, 430);
            }
        }
    }
}
